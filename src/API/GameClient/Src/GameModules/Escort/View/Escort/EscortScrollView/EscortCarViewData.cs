/*
 * Holds the observable fields one escort car row binds to, and Update copies a car's state into
 * them, marking whether it belongs to the player.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MEscort.View.Escort
{
	internal class EscortCarViewData : ViewData
	{
		protected override void Init()
		{
			// Init must run before Update, because every observable is created here.
			EscortID = NewVal(0L);
			Name = NewVal(string.Empty);
			PosY = NewVal(0);
			TimeTrigger = NewSignal<Assets.Src.SG.System.Domain.TimeTrigger>();
			Finished = NewVal(false);
			IsMyselfCar = NewVal(false);
			CarIndexVD = NewData<TabbarContentViewData>();
		}

		public ObsVal<long> EscortID { get; private set; }								// 镖车id
		public ObsVal<int> PosY { get; private set; }									// 坐标y
		public ObsVal<string> Name { get; private set; }								// 车夫名字
		public ObsSignal<TimeTrigger> TimeTrigger { get; private set; }					// 时间触发信息
		public ObsVal<bool> Finished { get; private set; }								// 完成状态
		public ObsVal<bool> IsMyselfCar { get; private set; }							// 是否是自己的车
		public TabbarContentViewData CarIndexVD { get; private set; }					// 车角标viewdata

		public void Update(EscortCar car, EscortCar selfCar)
		{
			EscortID.Value = car.EscortID;
			// A car counts as the player's own only when selfCar exists and the escort IDs match.
			IsMyselfCar.Value = selfCar.IsNotNull() && car.EscortID == selfCar.EscortID;
			// Own and other cars use different localized name formats, each filled with the
			// driver's name.
			Name.Value = !IsMyselfCar ? "ESCORT_VIEW_OTHER_CAR_NAME".GetLan().Formatx(car.PlayerName) : "ESCORT_VIEW_MY_CAR_NAME".GetLan().Formatx(car.PlayerName);
			TimeTrigger.Trigger(car.TimeTriggerInfo);
			// Finished uses the same test as the service uses to drop cars: completed or stopped.
			Finished.Value = car.TimeTriggerInfo.Completed || car.TimeTriggerInfo.Stoped;
			PosY.Value = car.PosY;
		}
	}
}
