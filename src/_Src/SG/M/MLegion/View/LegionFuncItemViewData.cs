/*
 * Observable state for one function row: an icon grid plus name, description, an open flag and a
 * prompt type, which LegionFuncContainerViewData fills in for each entry.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using FF.Event.Observable;
    using global::System;
    #endregion

    class LegionFuncItemViewData : ViewData
    {
        public ItemGridViewData Icon { get; private set; }
        public ObsVal<String> Name { get; private set; }
        public ObsVal<String> Desc { get; private set; }
        public ObsVal<Boolean> CanOpen { get; private set; }
        public ObsVal<FuncPromptType> PromptType { get; private set; }

        protected override void Init()
        {
            this.Icon = this.NewData<ItemGridViewData>();
            this.Name = this.NewVal(String.Empty);
            this.Desc = this.NewVal(String.Empty);
            // Defaults to openable, with a prompt type of FuncPromptType.NULL; the container's
            // fill callback never sets CanOpen.
            this.CanOpen = this.NewVal(true);
            this.PromptType = this.NewVal<FuncPromptType>(FuncPromptType.NULL);
        }
    }
}
