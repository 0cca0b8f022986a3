/*
 * Keeps an InputField's text and an ObsVal<string> in step both ways. Bind subscribes to the
 * observable's OnChanged and the field's onValueChanged, then copies the bound value into the
 * field, and each handler afterwards writes the new value to the other side. Bind has to run
 * before Unbind, and Unbind before Dispose, because Unbind uses the two references that Dispose
 * clears.
 */
using FF.Event.Observable;
using System;
using UnityEngine.UI;
using FF.Common;

namespace Assets.Src.Core.Common.Observable
{
    class InputFieldBinding : ObsValBinding<string>, IDisposable
    {
        private InputField mInputField;

        private ObsVal<string> mObsString;

        public InputFieldBinding(InputField inputField)
        {
            this.mInputField = inputField;

        }

        public void Bind(ObsVal<string> val)
        {
            this.mObsString = val;

            val.OnChanged.AddHandler(OnObsStringChanged);
            mInputField.onValueChanged.AddListener(OnInputValueChanged);
            // Both listeners are attached before this assignment, so the initial text can come
            // back through OnInputValueChanged into the observable.
            mInputField.text = val;
        }

        public void Dispose()
        {
            this.mInputField = null;
            this.mObsString = null;
        }

        public void Unbind()
        {
            mInputField.onValueChanged.RemoveListener(OnInputValueChanged);
            mObsString.OnChanged.RemoveHandler(OnObsStringChanged);
        }

        private void OnObsStringChanged(ObsVal<string> source, string oldValue, string currValue)
        {
            this.mInputField.text = currValue;
        }

        private void OnInputValueChanged(string inputValue)
        {
            this.mObsString.Value = inputValue;
        }
    }
}
