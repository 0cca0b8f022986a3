// Stand-in for DOTween's DOTween class and its update loop: every live tween advances by Time.deltaTime on
// each engine frame, from the Update of a hidden component on a DontDestroyOnLoad "[DOTween]" object made
// with the first tween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>A new empty sequence; it starts playing on the next frame.</summary>
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    internal static class TweenManager
    {
        private static readonly List<Tween> sTweens = new List<Tween>();
        private static DOTweenComponent sRunner;

        internal static void Add(Tween t)
        {
            lock (sTweens)
            {
                sTweens.Add(t);
            }
            if (sRunner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                sRunner = go.AddComponent<DOTweenComponent>();
            }
        }

        internal static void Update(float deltaTime)
        {
            Tween[] tweens;
            lock (sTweens)
            {
                sTweens.RemoveAll(t => !t.mActive || t.mSequence != null);
                tweens = sTweens.ToArray();
            }
            foreach (Tween t in tweens)
            {
                if (!t.mActive || !t.mPlaying || t.mSequence != null)
                {
                    continue;
                }
                if (t.TargetGone)
                {
                    t.Deactivate();
                    continue;
                }
                try
                {
                    t.Goto(t.mElapsed + deltaTime);
                }
                catch (Exception e)
                {
                    // as DOTween's safe mode: a tween whose target is gone is killed
                    Debug.LogWarning("DOTween: tween killed: " + e.Message);
                    t.Deactivate();
                }
            }
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }
    }
}
