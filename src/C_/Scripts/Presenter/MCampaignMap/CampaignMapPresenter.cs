/*
 * Drives the campaign map screen in one of two modes, picked by the second load argument: a normal
 * chapter from CampaignService or a legion chapter from LegionCampaignService. UpdateVD fills the
 * shared CampaignMapViewData from the matching service, and UpdateRes, UpdateStar and
 * UpdateScrollBarValue add the counters and the scroll position. Most events are heard only
 * between activation and deactivation, but chapter changes are heard from load to unload. The
 * view's clicks arrive through OpenLevel, GainChallengeReward and BuyEquipChallengeTime.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MLegionCampaign;
using Assets.Src.SG.M.MLegionCampaign.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MCampaignMap.Map
{
    class CampaignMapPresenter : Presenter
    {
		[Inject]
		CampaignMapViewData mViewData;
		[Inject]
		SpriteService mIconService;
		[Inject]
		CampaignService mCampaignService;
		[Inject]
		ResourcesService mResService;
		[Inject]
		ResourcesEventGroup mResEG;
		[Inject]
		CampaignEventGroup mCampaignEG;
		[Inject]
		LegionCampaignService mLCS;
		[Inject]
		LegionCampaignEventGroup mLCEG;
		[Inject]
		GuideEventGroup mGEG;
		[Inject]
		GuideService mGuideService;

        /// <summary>
        /// Normal chapters get their levels and boxes from CampaignMapViewData.Update, then
        /// counters, stars and scroll. Update for a legion chapter sets only ID and name, so the
        /// legion level list is filled here.
        /// </summary>
        private void UpdateVD()
        {
            if (!mViewData.LegionCampaign)
            {
                mViewData.Update(mCampaignService.GetChapter(mViewData.ChapterItemID));
                UpdateRes();
                UpdateStar();
                UpdateScrollBarValue();
            }
            else
            {
                mViewData.Update(mLCS.GetChapter(mViewData.ChapterItemID));
                mViewData.LevelList.RefreshDataList(mLCS.LevelsList, (levelVD, level) =>
                {
                    levelVD.ItemID.Value = level.ItemID;
                    levelVD.Opened.Value = true;
                    levelVD.LegionCampaign.Value = true;
                    levelVD.Pos.Value = level.Pos;
                    levelVD.Name.Value = level.Model.Name;
                    levelVD.IconName.Value = level.ItemID.ToString();
                    // This is the share of health left, so 300 of 1200 gives 0.25; the float cast
                    // stops integer division.
                    levelVD.HpBar.Update((float)level.CurrentBlood / level.TotalBlood, string.Empty);
                    levelVD.CanAward.Value = !level.GainAward;
                    levelVD.GainedAward.Value = level.GainAward;
                    levelVD.Passed.Value = level.State == Server.Enum.GameLevelsState.PASS;
                });
                UpdateRes();
            }
        }

        /// <summary>
        /// Centres the map on the last opened level, or on y = 0 if there is none. With a map
        /// height of 2000 and y = 0, (0 + 1000) / 2000 - 0.1 gives 0.4. Results under 0.2 snap to 0
        /// and results over 0.8 snap to 1.
        /// </summary>
        private void UpdateScrollBarValue()
        {
            var curLevel = mCampaignService.GetChapter(mViewData.ChapterItemID).GetLastOpenLevel();
            float curLevelPosY = curLevel.IsNotNull() ? curLevel.Pos.y : 0;
            var scrollValue = (curLevelPosY + (int)Local.Ins["CAMPAIGN_MAP_VIEW_MAP_HEIGHT"] / 2) 
                / (int)Local.Ins["CAMPAIGN_MAP_VIEW_MAP_HEIGHT"] - 0.1f;

            if (scrollValue < 0.2)
                scrollValue = 0;
            else if (scrollValue > 0.8)
                scrollValue = 1;

            mViewData.ScrollValue.Value = scrollValue;
        }

        /// <summary>
        /// Equip and legion chapters show one count/max text for their challenge times, with the
        /// buy button only for equip; other chapters show the star total and energy.
        /// </summary>
        private void UpdateRes()
        {
            if (mViewData.IsEquip || mViewData.LegionCampaign)
            {
                Resource res;
                if (mViewData.LegionCampaign)
                    res = mResService.GetResource(Server.Enum.ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES);
                else
                {
                    res = mResService.GetResource(Server.Enum.ResourcesType.EQUIP_EXPEDITION_TIMES);
                    mViewData.ShowBuyBtn.Value = true;
                }
                mViewData.ResNumStr.Value = "CAMPAIGN_MAP_EQUIP_TYPE_DESC".GetLan().Formatx(res.Number, res.MaxNumber);
            }
            else
            {
                var energy = mResService.GetResource(Server.Enum.ResourcesType.ENERGY);
                mViewData.StarNumVD.Update("star_common", mViewData.TotalStar.ToString());
                mViewData.EnergyNumVD.Update(energy.Model.Type, energy.NumberAndMaxNumberStr);
                mViewData.ShowStarNum.Value = true;
                mViewData.ShowEnergyNum.Value = true;
            }
        }

        private void UpdateStar()
        {
            mViewData.TotalStar.Value = mCampaignService.GetChapter(mViewData.ChapterItemID).Star;
        }

        /// <summary>
        /// A legion level opens the challenge only while NORMAL. Once passed, an unclaimed award is
        /// claimed, and boss levels first ask for confirmation with the cost. Other legion states
        /// do nothing.
        /// </summary>
        public void OpenLevel(int itemID)
        {
            if (mViewData.LegionCampaign)
            {
                var level = mLCS.GetLevels(itemID);
                if (level.State == Server.Enum.GameLevelsState.NORMAL)
                {
                    ViewFacade.OpenCampaignMapChallenge(itemID, true);
                }
                else if (level.State == Server.Enum.GameLevelsState.PASS && !level.GainAward)
                {
                    if (level.Model.Boss)
                    {
                        Action call = () =>
                        {
                            mLCS.GainLegionCampaignAward(itemID);
                        };
                        string info = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_AWARD_INFO".GetLan().Formatx(level.Model.BossAwardCostNum);
                        ViewFacade.OpenNormalConfirmBox(info, call, null, true);
                    }
                    else
                    {
                        mLCS.GainLegionCampaignAward(itemID);
                    }
                }
            }
            else
            {
                ViewFacade.OpenCampaignMapChallenge(itemID, false);
            }
        }

        public void GainChallengeReward(Server.Enum.CampaignActionType type)
        {
            ViewFacade.OpenCampaignReward(mViewData.ChapterItemID, type);
		}

		public void BuyEquipChallengeTime()
		{
			mResService.BuyResource (Server.Enum.ResourcesType.EQUIP_EXPEDITION_TIMES, 1);
		}

		public override void OnViewLoad(object[] args)
		{
			// args[0] is the chapter ID and args[1] the legion flag; UpdateVD reads both.
			mViewData.ChapterItemID.Value = (int)args[0];
			mViewData.LegionCampaign.Value = (bool)args[1];
			if(!mViewData.LegionCampaign)
			{
				UpdateVD();
			}

			// This is added on load and removed only on unload, so chapter changes are caught even
			// while the view is deactivated.
			mCampaignEG.OnCampaignChapterChanged.AddHandler(OnCampaignChapterChanged);
		}

		public override void OnViewActivated()
        {
            mResEG.onResourcesChanged.AddHandler(OnResourceChanged);
            mCampaignEG.OnCampaignLevelChanged.AddHandler(OnCampaignLevelChanged);
			mLCEG.onLegionCampaignChanged.AddHandler (LegionCampaignChangedHandler);
			mCampaignEG.OnCampaignGainedReward.AddHandler(OnCampaignGainedReward);
			mGEG.onAllGuideCompleted.AddHandler(OnAllGuideCompleted);
			if (!mViewData.LegionCampaign)
			{
				UpdateVD();
			}
			else
			{
				// Legion data is not drawn here; LegionCampaignChangedHandler rebuilds it when
				// onLegionCampaignChanged fires.
				mLCS.GetLegionCampaignChapter(mViewData.ChapterItemID);
			}
			// Scrolling stays off during a guide until OnAllGuideCompleted turns it back on.
			mViewData.RollEnable.Value = !mGuideService.InGuide;
		}

		/// <summary>
		/// Removes every handler that OnViewActivated adds, because each activation adds them
		/// again.
		/// </summary>
		public override void OnViewDeactivate()
		{
			mResEG.onResourcesChanged.RemoveHandler(OnResourceChanged);
			mCampaignEG.OnCampaignLevelChanged.RemoveHandler(OnCampaignLevelChanged);
			mLCEG.onLegionCampaignChanged.RemoveHandler(LegionCampaignChangedHandler);
			mCampaignEG.OnCampaignGainedReward.RemoveHandler(OnCampaignGainedReward);
			mGEG.onAllGuideCompleted.RemoveHandler(OnAllGuideCompleted);
		}

		public override void OnViewUnload()
		{
			base.OnViewUnload();

			mCampaignEG.OnCampaignChapterChanged.RemoveHandler(OnCampaignChapterChanged);
		}

		private void LegionCampaignChangedHandler()
		{
			UpdateVD();
		}

        private void OnResourceChanged()
        {
            UpdateRes();
        }

        private void OnCampaignLevelChanged()
        {
            UpdateVD();
        }

		void OnCampaignChapterChanged(CampaignService service, int chapterItemID)
		{
			HandleChapter(chapterItemID).RunAsJob();
		}

		/// <summary>
		/// Once this view has entered, a chapter that can be challenged becomes the shown one, with
		/// a prompt if it differs. Otherwise the view closes. If the shown chapter has no previous
		/// chapter, the campaign view is opened first and this one closes after that view has
		/// entered.
		/// </summary>
		IEnumerator<Yieldable> HandleChapter(int chapterItemID)
		{
			yield return ViewService.WaitViewState(ViewID, ViewState.ENTRYED).RunAsJob();
			// The wait can outlast the view, so disposed data ends the job.
			if (mViewData.Disposed)
				yield break;
			var chapter = mCampaignService.GetChapter(chapterItemID);
			if (mCampaignService.IsCanChallenge(chapter))
			{
				if (mViewData.ChapterItemID.Value != chapterItemID)
				{
					ViewFacade.OpenPrompt("CAMPAIGN_VIEW_CHALLENGE_NEXT_CHAPTER_PROMPT".GetLan());
					// Clearing Opened makes the next Update treat each open level of the new
					// chapter as newly opened, so each one plays its tween and sound.
					mViewData.LevelList.DataList.Stream().ForEach(i => i.Opened.Value = false);
				}
				mViewData.ChapterItemID.Value = chapterItemID;
				UpdateVD();
			}
			else
			{
				var nowChapter = mCampaignService.GetChapter(mViewData.ChapterItemID.Value);
				if (nowChapter.Model.HasPreChapter)
				{
					CloseView();
				}
				else
				{
					int openID = ViewFacade.OpenCampaign();
					// A non-positive ID leaves this view open.
					if (openID > 0)
					{
						yield return ViewService.WaitViewState(openID, ViewState.ENTRYED).RunAsJob();
						CloseView();
					}
				}
			}
		}

		private void OnCampaignGainedReward()
		{
			UpdateVD();
		}

		private void OnAllGuideCompleted()
		{
			mViewData.RollEnable.Value = true;
		}
	}
}
