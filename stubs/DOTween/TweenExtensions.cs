// Stand-in for DOTween's TweenExtensions (control: Kill, Play, Complete, IsPlaying) and
// TweenSettingsExtensions (SetEase, SetLoops, SetId, OnStart, OnComplete): what the game calls on tweens.
using System;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; complete first sends it to its end (firing OnComplete). A tween inside a sequence is the sequence's to kill.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.mActive || t.mSequence != null)
            {
                return;
            }
            if (complete)
            {
                t.Complete();
            }
            t.Deactivate();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.mActive && !t.mComplete)
            {
                t.mPlaying = true;
            }
            return t;
        }

        /// <summary>Sends the tween to its end at once (nothing for one looping forever).</summary>
        public static void Complete(this Tween t)
        {
            if (t == null || !t.mActive || t.mSequence != null || t.mLoops < 0 || t.mComplete)
            {
                return;
            }
            t.Goto(t.FullDuration);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.mActive && t.mPlaying;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.mEase = ease;
            return t;
        }

        /// <summary>Plays the tween loops times (-1: forever), each loop from the start value again.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.mLoops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.mOnStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.mOnComplete = action;
            return t;
        }
    }
}
