/*
 * Copies DailyLoginService state into the injected DailyLoginViewData for the award rows and the
 * gain button. UpdateInfo fills rows statically when the view loads, and onGainAwardSuccChanged
 * runs after a successful claim to start each row's roll animation instead. GainAward and
 * CheckGoods pass clicks on to the service and the tips popup. The success handler is registered
 * only while the view is active, so claims made while it is inactive do not reach it.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MDailyLogin.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;
using System.Collections.Generic;
using Award = Assets.Src.Core.Framework.Domain.Award;

namespace Assets.Src.SG.M.MDailyLogin.View
{
	class DailyLoginPresenter : Presenter
	{
		[Inject]
		DailyLoginViewData mDLVD;
		[Inject]
		DailyLoginService mDLS;
		[Inject]
		DailyLoginEventGroup mDLEG;
		[Inject]
		ItemService mIS;
		[Inject]
		TipsService mTS;

		public void UpdateInfo()
		{
			mDLVD.CanGain.Value = mDLS.CanGain;

			mDLVD.AwardList.ForEach(
				(data, index) =>
				{
					// Enum arithmetic on the row index: row 0 maps to the award type with
					// underlying value 1, row 2 to value 3.
					LoginAwardType type = (LoginAwardType)index + 1;

					if (mDLS.HasAward(type))
					{
						LoginAward award = mDLS.GetAward(type);

						data.ShowAward.Value = true;
						// Fraction of the way through this type's awards, e.g. model Index 3 of 4
						// awards gives (3 - 1) / 4 = 0.5; the item view turns this into the icon
						// scroll offset.
						data.PosRate.Value = (((float)award.Model.Index - 1) / mDLS.GetAwardTotalNum(type));

						//领取奖励界面取第一个
						IList<Award> awards = mIS.CreateAwardList(award.Model.Awards);
						// Only the first award is shown, so an empty award list would throw here.
						Award a = awards[0];

						data.Award.SetItemID(a.Model.ItemID);
						data.Award.SetBgNameByQuality(a.Model.GetQuality());
						data.Award.HasRightDesc.Value = true;
						data.Award.RightDesc.Value = a.Num.ToString();
					}
				});
		}

		public void GainAward()
		{
			mDLS.GainAward();
		}
		public void CheckGoods(int itemID, long num)
		{
			mTS.ShowTips(itemID, num);
		}

		public override void OnViewActivated()
		{
			mDLEG.onGainAwardSuccChanged.AddHandler(onGainAwardSuccChanged);
		}
		public override void OnViewDeactivate()
		{
			mDLEG.onGainAwardSuccChanged.RemoveHandler(onGainAwardSuccChanged);
		}

		void onGainAwardSuccChanged()
		{
			mDLVD.CanGain.Value = mDLS.CanGain;
			mDLVD.AwardList.ForEach(
				(data, index) =>
				{
					LoginAwardType type = (LoginAwardType)index + 1;

					if (!mDLS.HasAward(type))
						return;
					LoginAward award = mDLS.GetAward(type);
					// The roll animation reads PosRate only after its tweens finish, so the value
					// set just below still decides where it stops.
					data.ShowAnime.Trigger(true);
					data.PosRate.Value = ((float)(award.Model.Index - 1) / (float)mDLS.GetAwardTotalNum(type));
					// Hidden until the animation finishes, which sets ShowAward back to true.
					data.ShowAward.Value = false;

					//领取奖励界面取第一个
					IList<Award> awards = mIS.CreateAwardList(award.Model.Awards);
					Award a = awards[0];

					data.Award.SetItemID(a.Model.ItemID);
					data.Award.SetBgNameByQuality(a.Model.GetQuality());
					data.Award.HasRightDesc.Value = true;
					data.Award.RightDesc.Value = a.Num.ToString();
				});
		}
	}
}
