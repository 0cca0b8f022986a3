// Stand-in for DOTween's Tween, Tweener, TweenCallback, Ease and RotateMode: a tween plays on the engine's
// frames (see DOTween.cs), eased position over its duration, its loops restarting from the start value.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad,
        InQuart,
        OutQuart,
        InOutQuart,
    }

    public enum RotateMode
    {
        // shortest way to the end angles
        Fast,
        // straight from the start angles to the end angles, however many turns that makes
        FastBeyond360,
    }

    public abstract class Tween
    {
        /// <summary>Set by SetId.</summary>
        public object id;

        internal float mDuration;
        internal int mLoops = 1;
        internal Ease mEase = Ease.Unset;
        internal bool mAutoKill = true;
        internal bool mPlaying = true;
        internal bool mActive = true;
        internal bool mStarted;
        internal bool mComplete;
        internal Sequence mSequence;
        internal float mElapsed;
        internal TweenCallback mOnStart;
        internal TweenCallback mOnComplete;

        private int mLoop = -1;
        private bool mMoving;

        /// <summary>All loops; one loop for a tween that loops forever (what it takes in a sequence).</summary>
        internal float FullDuration
        {
            get { return mLoops < 0 ? float.PositiveInfinity : mDuration * Math.Max(1, mLoops); }
        }

        internal float SpanInSequence
        {
            get { return mLoops < 0 ? mDuration : FullDuration; }
        }

        /// <summary>Called once, when the tween first plays: a tweener takes its start value then.</summary>
        internal abstract void Startup();

        /// <summary>Puts the target where it is at position (0..duration) of the current loop; newLoop when a loop began since the last call.</summary>
        internal abstract void Apply(float position, bool newLoop);

        /// <summary>Whether the Unity object the tween moves was destroyed (the tween is then killed, as in DOTween's safe mode).</summary>
        internal virtual bool TargetGone
        {
            get { return false; }
        }

        internal virtual void Deactivate()
        {
            mActive = false;
            mPlaying = false;
        }

        /// <summary>Moves the tween to time (from its start, all loops), firing OnStart and OnComplete when due.</summary>
        internal void Goto(float time)
        {
            // a callback of this tween completing it again while it moves is ignored
            if (!mActive || mMoving)
            {
                return;
            }
            mMoving = true;
            try
            {
                Move(time);
            }
            finally
            {
                mMoving = false;
            }
        }

        private void Move(float time)
        {
            if (!mStarted)
            {
                mStarted = true;
                Startup();
                if (mOnStart != null)
                {
                    mOnStart();
                }
                if (!mActive)
                {
                    return;
                }
            }
            float full = mSequence == null ? FullDuration : SpanInSequence;
            bool done = time >= full;
            time = Math.Max(0f, Math.Min(time, full));
            int loop;
            float position;
            if (mDuration <= 0f)
            {
                loop = 0;
                position = 0f;
            }
            else if (done)
            {
                loop = (int)Math.Round(full / mDuration) - 1;
                position = mDuration;
            }
            else
            {
                loop = (int)(time / mDuration);
                position = time - loop * mDuration;
            }
            bool newLoop = mLoop >= 0 && loop != mLoop;
            if (newLoop && loop > mLoop)
            {
                // the end of the loop that is over (a sequence's last callbacks) before the next one
                Apply(mDuration, false);
                if (!mActive)
                {
                    return;
                }
            }
            mLoop = loop;
            mElapsed = time;
            if (!done)
            {
                mComplete = false;
            }
            Apply(position, newLoop);
            if (done && !mComplete && mActive)
            {
                mComplete = true;
                if (mSequence == null)
                {
                    mPlaying = false;
                }
                if (mOnComplete != null)
                {
                    mOnComplete();
                }
                if (mAutoKill && mSequence == null && mActive)
                {
                    Deactivate();
                }
            }
        }

        /// <summary>The eased share (0..1) of position within a loop.</summary>
        internal float EasedRatio(float position, Ease defaultEase)
        {
            if (mDuration <= 0f)
            {
                return 1f;
            }
            return EaseCurve.Evaluate(mEase == Ease.Unset ? defaultEase : mEase, position / mDuration);
        }
    }

    /// <summary>A tween of one value of a target.</summary>
    public abstract class Tweener : Tween
    {
        internal override void Apply(float position, bool newLoop)
        {
            // DOTween's default ease for tweeners
            Set(EasedRatio(position, Ease.OutQuad));
        }

        internal abstract void Set(float ratio);
    }

    /// <summary>A Tweener over a getter and a setter: the start value is read when it first plays.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> mGetter;
        private readonly Action<T> mSetter;
        private readonly Func<T, T, float, T> mLerp;
        private readonly T mEnd;
        private T mStart;

        private readonly UnityEngine.Object mTarget;

        internal ValueTweener(UnityEngine.Object target, Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            mTarget = target;
            mGetter = getter;
            mSetter = setter;
            mEnd = end;
            mDuration = duration;
            mLerp = lerp;
            TweenManager.Add(this);
        }

        internal override bool TargetGone
        {
            get { return mTarget == null; }
        }

        internal override void Startup()
        {
            mStart = mGetter();
        }

        internal override void Set(float ratio)
        {
            mSetter(mLerp(mStart, mEnd, ratio));
        }
    }

    internal static class EaseCurve
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            float u = 1f - t;
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return 1f - u * u;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
                case Ease.InQuart:
                    return t * t * t * t;
                case Ease.OutQuart:
                    return 1f - u * u * u * u;
                case Ease.InOutQuart:
                    return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * u * u * u * u;
                default:
                    return t;
            }
        }
    }
}
