// Stand-in for DOTween's UI shortcut extensions (ShortcutExtensions46 in DOTween): DOFade on CanvasGroup,
// DOColor on Graphic (Image, RawImage, Text), DOValue on Slider.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.alpha, a => target.alpha = a, endValue, duration, LerpFloat(false));
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return new ValueTweener<Color>(target, () => target.color, c => target.color = c, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.value, v => target.value = v, endValue, duration, LerpFloat(snapping));
        }

        private static Func<float, float, float, float> LerpFloat(bool snapping)
        {
            return (a, b, t) =>
            {
                float v = a + (b - a) * t;
                return snapping ? Mathf.Round(v) : v;
            };
        }
    }
}
