/*
 * Holds observable item ID, icon, time text and visibility for one gain slot, starting at zero,
 * empty strings and hidden.
 */
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MEscort.View.Escort
{
	internal class EscortGainViewData : ViewData
	{
		protected override void Init()
		{
			ItemID = NewVal(0);
			Icon = NewVal(string.Empty);
			Time = NewVal(string.Empty);
			Show = NewVal(false);
		}

		public ObsVal<int> ItemID { get; private set; }													// 道具id
		public ObsVal<string> Icon { get; private set; }												// 图标
		public ObsVal<string> Time { get; private set; }												// 时间
		public ObsVal<bool> Show { get; private set; }													// 是否显示
	}
}
