/*
 * Two-way binding between a Slider's value and an ObsVal<float>, built like the other bindings
 * here. Bind links both events and copies the value into the slider, Unbind detaches them, and
 * Dispose only clears the references.
 */
using FF.Event.Observable;
using UnityEngine;
using System;
using UnityEngine.UI;
using FF.Common;

namespace Assets.Src.Core.Common.Observable
{
    class SliderBinding : ObsValBinding<float>, IDisposable
    {
        private Slider mSlider;
        private ObsVal<float> mObsValue;

        public SliderBinding(Slider slider)
        {
            this.mSlider = slider;
        }

        public void Bind(ObsVal<float> val)
        {
            this.mObsValue = val;
            mObsValue.OnChanged.AddHandler(OnObsValueChanged);
            mSlider.onValueChanged.AddListener(OnValueChanged);

            // Slider clamps the value to its minValue..maxValue range, and since the listener is
            // already attached, a clamped value can be written back into the observable.
            mSlider.value = val;
        }

        public void Dispose()
        {
            mSlider = null;
            this.mObsValue = null;
        }

        public void Unbind()
        {
            mObsValue.OnChanged.RemoveHandler(OnObsValueChanged);
            mSlider.onValueChanged.RemoveListener(OnValueChanged);
        }

        private void OnObsValueChanged(ObsVal<float> source, float oldValue, float currValue)
        {
            mSlider.value = currValue;
        }

        private void OnValueChanged(float value)
        {
            this.mObsValue.Value = value;
        }
    }
}
