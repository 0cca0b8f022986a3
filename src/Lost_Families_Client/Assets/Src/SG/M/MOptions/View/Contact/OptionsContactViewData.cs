/*
 * Holds the contact popup's description text as an observable value. It starts empty and is filled
 * by OptionsContactPresenter.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using FF.Event;
using FF.Event.Observable;

using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MOptions.View.Contact
{
    internal class OptionsContactViewData : ViewData
    {
        public ObsVal<string> DescText
        {
            get;
            private set;
        }

        protected override void Init()
        {
            DescText = NewVal(string.Empty);
        }
    }
}
