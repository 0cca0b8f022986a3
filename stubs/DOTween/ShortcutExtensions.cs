// Stand-in for DOTween's shortcut extensions (ShortcutExtensions and the UI ones): the DO... methods the game
// calls on Transform and RectTransform (the UI ones in ShortcutExtensionsUI.cs), each a Tweener from the current value to
// endValue over duration seconds (snapping rounds to whole numbers).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        #region Transform

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, LerpVector3(false));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, LerpVector3(snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.localPosition.y,
                y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; },
                endValue, duration, LerpFloat(snapping));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration,
                (a, b, t) =>
                {
                    if (mode == RotateMode.Fast)
                    {
                        b = new Vector3(a.x + Mathf.DeltaAngle(a.x, b.x), a.y + Mathf.DeltaAngle(a.y, b.y), a.z + Mathf.DeltaAngle(a.z, b.z));
                    }
                    return Vector3.LerpUnclamped(a, b, t);
                });
        }

        #endregion

        #region RectTransform

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b, t) =>
                {
                    Vector2 v = Vector2.LerpUnclamped(a, b, t);
                    return snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
                });
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.x,
                x => { Vector2 p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; },
                endValue, duration, LerpFloat(snapping));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.y,
                y => { Vector2 p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; },
                endValue, duration, LerpFloat(snapping));
        }

        #endregion

        private static Func<float, float, float, float> LerpFloat(bool snapping)
        {
            return (a, b, t) =>
            {
                float v = a + (b - a) * t;
                return snapping ? Mathf.Round(v) : v;
            };
        }

        private static Func<Vector3, Vector3, float, Vector3> LerpVector3(bool snapping)
        {
            return (a, b, t) =>
            {
                Vector3 v = Vector3.LerpUnclamped(a, b, t);
                return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
            };
        }
    }
}
