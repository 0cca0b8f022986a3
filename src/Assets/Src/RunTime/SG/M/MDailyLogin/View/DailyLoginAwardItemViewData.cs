/*
 * Observable state for one award row: its index, scroll position, award grid data, visibility flag
 * and a signal that starts the roll animation.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MDailyLogin.View
{
	class DailyLoginAwardItemViewData : ViewData
	{
		protected override void Init()
		{
			Index = NewVal<int>(0);
			ShowAnime = NewSignal<bool>();
			ShowAward = NewVal<bool>(false);
			Award = NewData<ItemGridViewData>();
			PosRate = NewVal<float>(0f);
		}

		public ObsVal<int> Index { get; private set; }
		public ObsVal<float> PosRate { get; private set; }
		public ItemGridViewData Award { get; private set; }
		public ObsSignal<bool> ShowAnime { get; private set; }
		public ObsVal<bool> ShowAward { get; private set; }
	}
}
