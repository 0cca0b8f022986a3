/*
 * Observable state of a progress bar: slider value, description text and whether changes animate.
 */
using Assets.Src.Core.Framework;
using DG.Tweening;
using FF.Event.Observable;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.ProgressBar
{
    class ProgressBarViewData : ViewData {
        public ProgressBarViewData () {
            
        }

        protected override void Init()
        {
            SliderValue = NewVal(0f);
            Desc = NewVal(string.Empty);
            UseAnime = NewVal(false);
        }

        public ObsVal<float> SliderValue { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<bool> UseAnime { get; private set; }

        /// <summary>
        /// NaN becomes 0 and the value is clamped to 0..1, e.g. 1.4 sets 1 and -0.2 sets 0; desc
        /// defaults to empty text.
        /// </summary>
        public void Update(float sliderValue, string desc = "")
        {
            if (float.IsNaN(sliderValue))
            {
                sliderValue = 0f;
            }
            sliderValue = Mathf.Clamp(sliderValue, 0f, 1f);
            SliderValue.Value = sliderValue;
            Desc.Value = desc;
        }
    }
}
