/*
 * Shows the daily coliseum rank rewards and lets the player claim them. On entering the view, a
 * background job fills the description, period rank, claim flag and tiered award lists from the
 * coliseum domain. Claiming sends a ranking-reward request. Only if it succeeds does the claim
 * flag turn off, both in the domain object and in the view data.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.M.MColiseum.Domain;

using FF.Event;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MColiseum.View.Reward;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MColiseum.View.Reward {
	/// <summary>Presenter for `ColiseumRewardView`.</summary>
	class ColiseumRewardPresenter:Presenter {
		
		/// <summary>Injected property of type `ColiseumRewardViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumRewardViewData mViewData;
		
		/// <summary>Injected property of type `MColiseum/ColiseumService`.</summary>
		[InjectAttribute(false)]
		private ColiseumService mColiseumService;
		
		/// <summary>Injected property of type `RankRemoteService`.</summary>
		[InjectAttribute(false)]
		private RankRemoteService mRankRS;
		
		/// <summary>Injected property of type `ItemService`.</summary>
		[InjectAttribute(false)]
		private ItemService mItemService;
		
		public void GainReward() {
			FF.Worker.JobCenter.Ins.RunJob(DoGainReward());
		}
		
		private IEnumerator<Yieldable> DoGainReward() {
			// The cast passes the enum's integer value to the remote call. The job then waits on
			// the request before checking Succeed, and a failed request leaves both flags as they
			// were.
			var result = mRankRS.GainRankingReward((int)RankAwardType.DAILY_COLISEUM);
			yield return result;
			if (result.Succeed) {
				mColiseumService.Coliseum.CanGainReward = false;
				mViewData.CanGain.Value = false;
			}
		}

        private void UpdateVD() {
            DoUpdateVD().RunAsJob();
        }

        private IEnumerator<Yieldable> DoUpdateVD() {
            mViewData.Desc.Value =
                "COLISEUM_REWARD_VIEW_DESC_TEXT".GetLan().Formatx(mColiseumService.Coliseum.Model.MinRewardRank);
            mViewData.PeriodRank.Value = "COLISEUM_VIEW_PERIOD_RANK_TEXT".GetLan().Formatx(mColiseumService.Coliseum.PeriodRank);
            mViewData.CanGain.Value = mColiseumService.Coliseum.CanGainReward;
            // Outer rows are refreshed asynchronously, one per ColiseumRankAwardModel. Each row's
            // inner grid is refreshed at once, turning every AwardModel into an award through
            // ItemService.CreateAward.
            yield return mViewData.AwardList.RefreshDataListAsync<ColiseumRankAwardModel>(
                mColiseumService.Coliseum.Model.AwardList, (vd, awardListModel) 
                    => {
                        vd.Title.Value = awardListModel.Name;
                        vd.AwardList.RefreshDataList<AwardModel>(awardListModel.Awards, (gridVD, awardModel) => 
                            gridVD.Update(mItemService.CreateAward(awardModel))
                        );
                    });
        }
		
		public override void OnViewEnter (object[] args)
		{
			base.OnViewEnter (args);
            UpdateVD();
		}
	}
}
