/*
 * Holds the observable text of the confirmation input, starting empty so confirm fails until
 * something is typed.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.Core.Framework;
    using FF.Event.Observable;
    using global::System;
    #endregion

    class LegionDismissViewData : ViewData
    {
        protected override void Init()
        {
            this.Input = NewVal(String.Empty);
        }

        public ObsVal<String> Input { get; private set; }
    }
}
