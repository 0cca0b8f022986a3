/*
 * Binds a Toggle's isOn state to an ObsVal<bool> in both directions. Bind must come first, and
 * Unbind must run before Dispose, which nulls both references that the handlers and Unbind rely
 * on.
 */
using FF.Event.Observable;
using System;
using FF.Common;
using UnityEngine.UI;

namespace Assets.Src.Core.Common.Observable
{
    class ToggleBinding : ObsValBinding<bool>, IDisposable
    {
        private Toggle mToggle;

        private ObsVal<bool> mObsVal;

        public ToggleBinding(Toggle toggle)
        {
            this.mToggle = toggle;
        }

        public void Bind(ObsVal<bool> val)
        {
            this.mObsVal = val;
            mObsVal.OnChanged.AddHandler(OnObsValChanged);
            mToggle.onValueChanged.AddListener(OnToggleValueChanged);

            // Runs after subscribing, so the toggle shows the bound value at once; Toggle raises
            // onValueChanged only when isOn actually changes.
            mToggle.isOn = val;
        }

        private void OnObsValChanged(ObsVal<bool> source, bool oldValue, bool currValue)            // Notify from observable to view
        {
            mToggle.isOn = currValue;
        }

        private void OnToggleValueChanged(bool isOn)            // Response from view
        {
            mObsVal.Value = isOn;
        }

        public void Unbind()
        {
            mObsVal.OnChanged.RemoveHandler(OnObsValChanged);
            mToggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }

        public void Dispose()
        {
            this.mToggle = null;
            this.mObsVal = null;
        }
    }
}
