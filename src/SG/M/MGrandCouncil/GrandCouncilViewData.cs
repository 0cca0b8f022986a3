/*
 * Panel view data that holds the localized title and the observable list of row view data that
 * GrandCouncilPanel binds to its scroll view.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.System;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGrandCouncil.View
{
	class GrandCouncilViewData: BasicPanelViewData
	{
		protected override void Init()
		{
			base.Init();
			Title.Value = Local.Ins["GRAND_COUNCIL_TITLE"];
			EntryItemList = this.NewData<ListViewData<GrandCouncilEntryItemVD>>();
		}

		public ListViewData<GrandCouncilEntryItemVD> EntryItemList { get; private set; }

		/// <summary>
		/// Hands the entries and the presenter's fill callback to RefreshDataList, which rebuilds
		/// the row list from them.
		/// </summary>
		public void UpdateGrandCouncilEntryItem(global::System.Collections.Generic.IList<GrandCouncilEntry> list, global::System.Action<GrandCouncilEntryItemVD, GrandCouncilEntry> updateAction)
		{
			EntryItemList.RefreshDataList<GrandCouncilEntry>(list, updateAction);
		}
	}
}
