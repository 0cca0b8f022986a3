/*
 * Observable view data for one grand council entry item. Init creates every value in an empty or
 * default state. UpdateEntry copies an entry's texts, icon and prompt type, using a single
 * open-level flag to choose between showing the demand and allowing entry.
 */
namespace Assets.Src.SG.M.MGrandCouncil.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MGrandCouncil.Domain;
    using FF.Event.Observable;

    class GrandCouncilEntryItemVD : ViewData
    {
        /// <summary>
        /// Values start empty, with Entry null and PromptType NULL, until UpdateEntry runs. Only
        /// the button text is read from localization up front.
        /// </summary>
        protected override void Init()
        {
            this.IconName = this.NewVal(string.Empty);
            this.Name = this.NewVal(string.Empty);
            this.DemandDesc = this.NewVal(string.Empty);
            this.ContentDesc = this.NewVal(string.Empty);
            this.Entry = this.NewVal<GrandCouncilEntry>(null);
            this.PromptType = this.NewVal(FuncPromptType.NULL);
            this.CanEntry = this.NewVal(false);
            this.EntryBtnText = this.NewVal((string)Local.Ins["GRAND_COUNCIL_ITEM_ENTRY_BTN_TEXT"]);
            this.ClickDemandTip = this.NewVal(string.Empty);
        }

        public ObsVal<string> IconName { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> DemandDesc { get; private set; }
        public ObsVal<string> ContentDesc { get; private set; }
        public ObsVal<string> EntryBtnText { get; private set; }
        public ObsVal<bool> CanEntry { get; private set; }
        public ObsVal<GrandCouncilEntry> Entry { get; private set; }
        public ObsVal<FuncPromptType> PromptType { get; private set; }
        public ObsVal<string> ClickDemandTip { get; private set; }

        public void UpdateEntry(GrandCouncilEntry entry, bool isMatchOpenLV)
        {
            this.Entry.Value = entry;
            this.Name.Value = entry.Name;
            // The flag drives two values. When the level is met, the demand is blank and CanEntry
            // is true; otherwise the formatted demand is shown and CanEntry is false.
            this.DemandDesc.Value = isMatchOpenLV ? string.Empty : entry.Demand;
            this.ContentDesc.Value = entry.Content;
            this.CanEntry.Value = isMatchOpenLV;
            this.IconName.Value = entry.IconName;
            this.PromptType.Value = entry.FuncPromptType;
            this.ClickDemandTip.Value = entry.ClickDemandTip;
        }
    }
}
