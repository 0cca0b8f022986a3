/*
 * Two-way binding between a Scrollbar's value and an ObsVal<float>: moving the bar writes the
 * observable, and observable changes move the bar.
 */
using UnityEngine.UI;
using FF.Event.Observable;
using FF.Common;
using System;

namespace Assets.Src.Core.Common.Observable
{
    class ScrollBarBinding : ObsValBinding<float>, IDisposable
    {
        Scrollbar mScrollBar;
        ObsVal<float> mObsVal;

        public ScrollBarBinding(Scrollbar scrollBar)
        {
            this.mScrollBar = scrollBar;
        }

        #region ObsValBinding impl

        /// <summary>
        /// Stores the observable, subscribes to both sides, then sets the bar from the bound value.
        /// </summary>
        public void Bind(ObsVal<float> val)
        {
            this.mObsVal = val;
            mObsVal.OnChanged.AddHandler(OnObsValChanged);
            mScrollBar.onValueChanged.AddListener(OnScrollValueChanged);

            mScrollBar.value = val;
        }

        private void OnObsValChanged(ObsVal<float> source, float oldValue, float currValue)
        {
            mScrollBar.value = currValue;
        }

        private void OnScrollValueChanged(float value)
        {
            mObsVal.Value = value;
        }

        public void Dispose()
        {
            mObsVal = null;
            mScrollBar = null;
        }

        /// <summary>
        /// Detaches both handlers using the references kept by Bind, so it needs Bind to have run
        /// and Dispose not yet, or a null reference is dereferenced.
        /// </summary>
        public void Unbind()
        {
            mObsVal.OnChanged.RemoveHandler(OnObsValChanged);
            mScrollBar.onValueChanged.RemoveListener(OnScrollValueChanged);
        }

        #endregion
    }
}
