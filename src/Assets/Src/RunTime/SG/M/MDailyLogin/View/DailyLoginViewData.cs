/*
 * View data for the panel: a CanGain flag and three award rows, one per award type.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MDailyLogin.View
{
	class DailyLoginViewData : ViewData
	{
		protected override void Init()
		{
			CanGain = NewVal<bool>(false);
			AwardList = NewData<ListViewData<DailyLoginAwardItemViewData>>();

			// The three row indices are fixed; each row's Index picks its icon sprite and, plus
			// one, its award type.
			List<int> list = new List<int>() { 0, 1, 2 };
			AwardList.RefreshDataList(list,
				(data, item) =>
				{
					data.Index.Value = item;
				});
		}

		public ListViewData<DailyLoginAwardItemViewData> AwardList { get; private set; }
		public FF.Event.Observable.ObsVal<bool> CanGain { get; private set; }
	}
}
