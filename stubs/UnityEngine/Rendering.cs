// Stand-in for Unity's Camera, Animator and GUI: called members only. Nothing renders or animates: the Animator keeps
// the triggers it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        private readonly HashSet<string> mTriggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            mTriggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            mTriggers.Remove(name);
        }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }
}
