/*
 * Observable view data for one grand council row, filled from a GrandCouncilEntry by UpdateEntry
 * and read by GrandCouncilEntryItem. Init creates every value, and it must run before UpdateEntry
 * writes to them. Entry keeps the source entry so the presenter can act on it when the row is
 * clicked. UpdateEntry does not touch ClickDemandTip or ContentDesc.
 */
using Assets.Src.SG.M.MGrandCouncil.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGrandCouncil.View
{
	class GrandCouncilEntryItemVD: ViewData
	{
		protected override void Init()
		{
			base.Init();

			IconName = this.NewVal<StyleKey>(string.Empty);
			Name = this.NewVal<string>(string.Empty);
			DemandDesc = this.NewVal<string>(string.Empty);
			EntryBtnText = this.NewVal<string>(string.Empty);
			ClickDemandTip = this.NewVal<string>(string.Empty);
			ContentDesc = this.NewVal<string>(string.Empty);
			PromptType = this.NewVal<FunctionType>(FunctionType.NONE);
			CanEntry = this.NewVal<bool>(false);
			Entry = this.NewVal<GrandCouncilEntry>(null);

		}

		public ObsVal<string> Name { get; private set; }
		public ObsVal<StyleKey> IconName { get; private set; }
		public ObsVal<FunctionType> PromptType { get; private set; }
		public ObsVal<bool> CanEntry { get; private set; }
		public ObsVal<string> DemandDesc { get; private set; }
		public ObsVal<string> EntryBtnText { get; private set; }
		public ObsVal<string> ClickDemandTip { get; private set; }
		public ObsVal<string> ContentDesc { get; private set; }
		public ObsVal<GrandCouncilEntry> Entry { get; private set; }

		public void UpdateEntry(GrandCouncilEntry entry, bool canEntry)
		{
			Name.Value = entry.Name;
			IconName.Value = entry.IconName;
			PromptType.Value = entry.PromptType;
			// The demand text is shown only for rows that cannot be entered, so when canEntry is
			// true it is set to an empty string.
			DemandDesc.Value = canEntry ? string.Empty : entry.DemandDesc;
			EntryBtnText.Value = entry.EntryBtnText;
			CanEntry.Value = canEntry;
			Entry.Value = entry;
		}
	}
}
