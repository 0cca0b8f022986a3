/*
 * Drives a day-by-day ranking activity screen. On activation it registers two event handlers,
 * works out the current activity day from the start of the main time-limited switch, starts a
 * half-second countdown looper and fills the day list. Filling that list selects the current day,
 * which asks the rank service for that day's data. The success event then refreshes either the
 * rank tab or the specials tab, depending on which select flag is set, and the rank refresh also
 * rebuilds the mission target panel. mCurrSelectDay is shared by day selection and mission
 * filtering, and OnViewDeactivate removes the handlers and looper that OnViewActivated added.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Collections.Generic;

using FF.Common;
using FF.Common.Stream;

using FF.IOC.Injection;

using FF.Worker;

using FF.Event;
using FF.Event.Observable;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

using Assets.Src.SG.M.MActivity.Domain.OSActivity;

using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;

using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;

using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;

using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;

using Assets.Src.SG.M.MPlayer;

using Assets.Src.SG.M.MActivity.Domain.Switch;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
	using OSRankItem = Assets.Src.SG.M.MActivity.Domain.OSActivity.OSRankItem;
	internal class OSRankPresenter : Presenter
	{
		#region Injections
		[Inject]
		private ActivityService mActivityService;

		[Inject]
        private OSRankService mOSRankService;

		[Inject]
		private RankService mRankService;

		[Inject]
		private ItemService mItemService;

		[Inject]
		private PlayerService mPlayerService;

		[Inject]
		private LoopService mLoopService;
		
		[Inject]
		private PackagesService mPackagesService;

		[Inject]
		private MissionService mMissionService;

		[Inject]
		private OSRankViewData mViewData;

		[Inject]
		private ActivityEventGroup mAEG;

		[Inject]
		private MissionEventGroup mMEG;
		#endregion

		/// <summary>
		/// Day whose data is on screen. ResetCurrDay clamps it to at most 7, SelectDay sets it to
		/// the chosen day, and UpdateMission uses it to filter missions.
		/// </summary>
		private int mCurrSelectDay;

		/// <summary>
		/// Activity day reached so far, clamped the same way as mCurrSelectDay. WaitForRankDay
		/// reads it to decide whether to scroll the day strip.
		/// </summary>
		private int mRealDay;
		
		/// <summary>
		/// Countdown timer registered in OnViewActivated. It is null again after ResetLooper.
		/// </summary>
		private Looper mLooper;

		/// <summary>
		/// Set while a rank-award request is pending, so that repeated clicks start no second
		/// request.
		/// </summary>
		private bool mRankRewardLock;

		/// <summary>
		/// Set while a mission-award request is pending, for the same reason as mRankRewardLock.
		/// </summary>
		private bool mReceiveAwardLock;

		public OSRankPresenter()
		{
		}

		#region OnView Event
		public override void OnViewInit(object[] args)
		{
		}

		public override void OnViewReset(object[] args)
		{
		}

		public override void OnViewEnter(object[] args)
		{
		}

		/// <summary>
		/// ResetCurrDay must run before the day list is filled, because UpdateRankDay compares each
		/// day against mCurrSelectDay. The rank flag is set before data arrives so that UpdateData
		/// picks the rank tab.
		/// </summary>
		public override void OnViewActivated()
		{
			mAEG.OnGetOSRankSucc.AddHandler(OnGetOSRankInfoSucc);
			mMEG.onMissionChanged.AddHandler(OnMissionChanged);

			ResetCurrDay();
			
			// Fires UpdateTime every 0.5 seconds to keep the end-time text current.
			mLooper = Looper
				.ForTime(LoopGroup.NORMAL, 0, 0.5f)
				.SetAction(UpdateTime);
			mLoopService.AddLooper(mLooper);

			mViewData.ShowRankSelectImg.Value = true;
			mViewData.ShowSpecialsSelectImg.Value = false;

			CommonExtensions.RunAsJob(WaitForRankDay());
		}

		/// <summary>
		/// RefreshDataListAsync calls UpdateRankDay for each day, and the item matching the current
		/// day calls SelectDay, which sends the first data request.
		/// </summary>
		IEnumerator<Yieldable> WaitForRankDay()
		{
			IList<OSRankDay> rankDayList = mOSRankService.GetOSRankDayList();
			yield return mViewData.OSRankDayList.RefreshDataListAsync(rankDayList, UpdateRankDay);

			// Once the current day reaches the configured threshold, the scrollbar moves to its
			// right end so the later days are visible.
			if (mRealDay >= (int)Local.Ins["OSRANK_DAY_SCROLL_TO_RIGHT"]) {
				mViewData.DaysScrollbarValue.Value = 1f;
			}
		}

		public override void OnViewDeactivate()
		{
			ResetLooper();
			mAEG.OnGetOSRankSucc.RemoveHandler(OnGetOSRankInfoSucc);
			mMEG.onMissionChanged.RemoveHandler(OnMissionChanged);
		}

		/// <summary>
		/// The null check makes a second call do nothing.
		/// </summary>
		private void ResetLooper()
		{
			if (this.mLooper.IsNotNull()) {
				this.mLoopService.RemoveLooper(mLooper);
				this.mLooper = null;
			}
		}

		private void OnMissionChanged()
		{
			UpdateMission();
		}

		/// <summary>
		/// Shows the first unfinished target mission of the selected day together with a progress
		/// bar. Models are kept when they are time-limited, in TARGET_1, match mCurrSelectDay and
		/// have Invalid set. The kept models are wrapped, given their live Mission, and reduced to
		/// those not rewarded and not invalid.
		/// </summary>
		private void UpdateMission()
		{
			// 要显示活动目标，按日期
			Stream<MissionModel> stream = mItemService.GetItemModels<MissionModel>(SGItemType.MISSION).Stream().Filter(i => {
				if (i is TimeLimitedMissionModel) {
					TimeLimitedMissionModel m = (TimeLimitedMissionModel)i;
					return m.TabType == OSActivityTabType.TARGET_1 && (int)m.DayType == mCurrSelectDay && m.Invalid;
				}
				return false;
			});

			// 可显示的TimeLimitedMission
			Stream<TimeLimitedMission> mStream = stream
				.Map(i => new TimeLimitedMission(i))
				.Peek(i => {
					Mission mission;
					if (mMissionService.GetMission(i.Model.ItemID, out mission)) {
						i.Inner.UpdateMiss(mission);
					}
				})
				.Filter(i => i.HasMission() && !i.GetMission().IsRewarded && !i.GetMission().IsInvalid)
				.Sort((a, b) => {
					return b.GetMission().State == a.GetMission().State 
						? a.Model.ItemID - b.Model.ItemID 
						: (int)b.GetMission().State - (int)a.GetMission().State;
				});

			// The full model list of the day, finished ones included, whose count is the progress
			// denominator.
			IList<MissionModel> list = stream.ToList();
			long minISSDex = 0;
			long maxIndex = list.Count;
			IList<AwardModel> awards = null;

			// Relies on at least one matching model. The last model is used when no pending
			// mission is left.
			TimeLimitedMissionModel lastM = (TimeLimitedMissionModel)list[(int)stream.Count() - 1];
			Optional<TimeLimitedMission> first = mStream.GetFirst();
			// With a pending mission, the numerator is its index in the full list. With 5 models
			// and the first pending one at index 2, the bar is 2/5 = 0.4 and the label reads
			// "2/5". Otherwise every mission is done: the numerator equals the count, the bar is
			// full, and the last mission is shown as complete.
			if (first.HasValue) {
				TimeLimitedMission m = mStream.GetFirst().Value;
				mViewData.Mission.Value = m;
				mViewData.MissProgressDesc.Value = m.Model.ProgressDesc.Formatx(m.GetMission().ConditionList[0].ShowCurrent, m.GetMission().ConditionList[0].ShowExpect);
				mViewData.ShowRewardBtn.Value = m.GetMission().IsFinished;
				mViewData.ShowGoToBtn.Value = m.GetMission().IsAccepted;
				mViewData.ShowHasRewardBtn.Value = false;
				awards = m.Model.Awards;
				minISSDex = list.IndexOf(m.GetMission().Model);
			} else {
				mViewData.MissProgressDesc.Value = lastM.ProgressDesc.Formatx(lastM.ConditionExpectVal, lastM.ConditionExpectVal);
				mViewData.ShowRewardBtn.Value = false;
				mViewData.ShowGoToBtn.Value = false;
				mViewData.ShowHasRewardBtn.Value = true;
				awards = lastM.Awards;
				minISSDex = list.Count;
			}

			{
				IList<Award> aL = mItemService.CreateAwardList(awards);
				// Grid cells are reused, so the effect and the background are cleared before the
				// new awards are bound.
				ResetAwardVD(mViewData.MissAwardList);
				mViewData.MissAwardList.RefreshDataListAsync(aL, (_vd, award) => {
					string rightDes = GetAwardDes(award);

					_vd.Data = award;
					_vd.RightDesc.Value = rightDes.FormatColor(award.Quality.GetColor());
					_vd.HasRightDesc.Value = rightDes.IsNotBlank();
					_vd.ShowEffect.Value = CommonExtensions.IsShowGridEffect(award.Model);

					_vd.SetItemID(award.ItemID);
					_vd.SetBgNameByQuality(award.Quality);
				});

				// The cast to float avoids integer division, which would turn any partial progress
				// into 0.
				mViewData.ProgressBarVD.Update((float)minISSDex / maxIndex, minISSDex + "/" + maxIndex);
			}
		}

		/// <summary>
		/// Binds one day cell. If this is the current day, it also selects the day, and this is how
		/// activation triggers the first rank request.
		/// </summary>
		private void UpdateRankDay(OSRankDayItemVD vd, OSRankDay osRankDay)
		{
			vd.Selected.Value = mCurrSelectDay == osRankDay.Day;
			vd.DayImgName.Value = osRankDay.DayImgName;
			vd.FPType.Value = CheckFuncPromptType(osRankDay.Day);
			vd.RankDay.Value = osRankDay;

			if (vd.Selected) {
				SelectDay(osRankDay);
			}
		}

		/// <summary>
		/// Any day outside 2 to 7 falls back to the day-1 prompt type.
		/// </summary>
		private FuncPromptType CheckFuncPromptType(int day)
		{
			FuncPromptType ret = FuncPromptType.OSRANK_DAY_1;
			switch (day) {
				case 2:
					ret = FuncPromptType.OSRANK_DAY_2;
					break;
				case 3:
					ret = FuncPromptType.OSRANK_DAY_3;
					break;
				case 4:
					ret = FuncPromptType.OSRANK_DAY_4;
					break;
				case 5:
					ret = FuncPromptType.OSRANK_DAY_5;
					break;
				case 6:
					ret = FuncPromptType.OSRANK_DAY_6;
					break;
			    case 7:
			        ret = FuncPromptType.OSRANK_DAY_7;

                    break;
            }
			return ret;
		}

		/// <summary>
		/// Counts the days elapsed since the switch started, rounding up. For example, 1.2 days
		/// gives day 2, and 9.5 days gives 10, which is clamped to 7. Both fields end with the same
		/// value.
		/// </summary>
		private void ResetCurrDay()
		{
			ActivitySwitch switcher = mActivityService.GetOneActivitySwitch(ActivitySwitchType.TIME_LIMITED_MAIN);
			TimeSpan ts = GameClock.GameTime.GetDateTime().Subtract(switcher.StartTime.GetDateTime());
			mRealDay = Mathf.CeilToInt((float)ts.TotalDays);
            mCurrSelectDay = mRealDay <= 7 ? mRealDay : 7;
            mRealDay = mCurrSelectDay;            
        }
		#endregion

		#region 排行榜
		/// <summary>
		/// Recomputes the open day first, so only days up to it can be chosen. ResetCurrDay
		/// overwrites mCurrSelectDay, which is why the previous value is saved and restored when
		/// the day is not yet open.
		/// </summary>
		public void SelectDay(OSRankDay day)
		{
            int prevSelectDay = mCurrSelectDay;
            ResetCurrDay();
            if (day.Day <= mCurrSelectDay)
            {
                foreach (OSRankDayItemVD vd in mViewData.OSRankDayList.DataList)
                {
                    vd.Selected.Value = day.Day == vd.RankDay.Value.Day;
                }

                mViewData.RankTitle.Value = day.RankTitle;
                mViewData.AwardImgName.Value = day.AwardImgName;

                mViewData.RankTabDesc.Value = day.RankTabDesc;
                mViewData.SpecialsTabDesc.Value = day.SpecialsTabDesc;

                // The service is told the selected day before the info request is sent.
                mOSRankService.SetCurrSelectDay(day.Day);

                mCurrSelectDay = day.Day;

                // The reply comes back through OnGetOSRankSucc, which then calls UpdateData.
                mOSRankService.GetOSRankInfo(day.Day);
            }
            else
            {
                mCurrSelectDay = prevSelectDay;
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("OSACTIVITY_UN_OPEN_TIP").Formatx(day.Day));
            }
		}

		/// <summary>
		/// 等待服务器数据返回
		/// </summary>
		private void OnGetOSRankInfoSucc()
		{
			UpdateData();
		}

		/// <summary>
		/// Refreshes only the active tab. If neither select flag is set, no list is refreshed. When
		/// the rank switch is closed the end text is set here; otherwise the UpdateTime looper
		/// fills it.
		/// </summary>
		private void UpdateData()
		{
			if (mViewData.ShowRankSelectImg) {
				CommonExtensions.RunAsJob(UpdateRank());
			} else if (mViewData.ShowSpecialsSelectImg) {
				CommonExtensions.RunAsJob(UpdateSpecials());
			}

			ActivitySwitch rankSwitch = mActivityService.GetOneActivitySwitch(RankTypes.GetOSASwitchType(GetRankType()));
			if (rankSwitch.IsOpen) {
			} else {
				mViewData.RankEndTimeDesc.Value = mViewData.SpecialsEndTimeDesc.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_END_TIME_DESC");
			}
			mViewData.RankDesc.Value = GetRank().Model.RankDesc;
		}

		/// <summary>
		/// Shows the remaining time of the current rank's switch as hours, minutes and seconds, or
		/// the ended text once EndTime is no longer ahead of GameTime.
		/// </summary>
		private void UpdateTime()
		{
			ActivitySwitch rankSwitch = mActivityService.GetOneActivitySwitch(RankTypes.GetOSASwitchType(mOSRankService.GetRankType()));
			long remainTime = rankSwitch.EndTime - GameClock.GameTime;
			if (remainTime > 0) {
				mViewData.RankEndTimeDesc.Value = mViewData.SpecialsEndTimeDesc.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_RUNNING_TIME_DESC").Formatx(CommonExtensions.FormatTimeSpan_HMS(remainTime, "{0:D2}{1}{2:D2}{3}{4:D2}{5}", "h", "m", "s"));
			} else {
				mViewData.RankEndTimeDesc.Value = mViewData.SpecialsEndTimeDesc.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_END_TIME_DESC");
			}
		}

		/// <summary>
		/// Builds one slot for each rank from 1 to the configured count, then fills the slots in
		/// order from the rank stream, cut to that count. With 10 slots and 6 entries, slots 7 to
		/// 10 keep only their rank number.
		/// </summary>
		IEnumerator<Yieldable> UpdateRank()
		{
			RankItem myRank = GetRank().MyRank();

			List<OSRankItem> rankAwardList = new List<OSRankItem>();
			for (int i = 0; i < (int)Local.Ins["OSRANK_LIST_COUNT"]; i++) {
				rankAwardList.Add(new OSRankItem(i + 1));
			}

			int index = 0;
			GetRank().Stream.Limit((long)Local.Ins["OSRANK_LIST_COUNT"]).ForEach(i => {
				RankAwardModel rankAwardModel = mItemService.GetItemModel<RankAwardModel>(i.AwardItemID);

				string info = GetRank().Model.PlayerInfoDesc.Formatx(i.PlayerName, i.GetShowField());
				// Soldier-quality ranks prefix the shown value with the colored quality name.
				if (GetRankType() == SGRankType.SOLDIER_QUALITY_RANK) {
					info = GetRank().Model.PlayerInfoDesc.Formatx(i.PlayerName, (i.Quality.GetQualityName() + "*" + i.GetShowField()).FormatColor(i.Quality.GetColor()));
				}

				// An entry can be claimed only when the service allows rank awards and the entry
				// belongs to the local player.
				rankAwardList[index].SetData(i, rankAwardModel, info, mOSRankService.CanGainRankAward && mPlayerService.Player.PlayerID == i.PlayerID, mOSRankService.GainedRankAward);
				++index;
			});

			yield return mViewData.RankList.RefreshDataListAsync(rankAwardList, UpdateRankAward);

			ActivitySwitch rankLimited = mActivityService.GetOneActivitySwitch(RankTypes.GetOSASwitchType(GetRankType()));
			// While the rank is open, the service's own-rank entry is used. After it closes, the
			// player is looked up by PlayerID in the listed entries.
			if (rankLimited.IsOpen) {
				if (GetRank().IsInRank()) {
					mViewData.MyRank.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_MY_RANK").Formatx(myRank.Rank);
					mViewData.MyInfo.Value = GetRank().Model.SelfInfoDesc.Formatx(myRank.GetShowField());
					if (GetRankType() == SGRankType.SOLDIER_QUALITY_RANK) {
						mViewData.MyInfo.Value = GetRank().Model.SelfInfoDesc.Formatx((myRank.Quality.GetQualityName() + "*" + myRank.GetShowField()).FormatColor(myRank.Quality.GetColor()));
					}
				} else {
					mViewData.MyRank.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_NO_MY_RANK");
					if (myRank.IsNotNull()) {
						mViewData.MyInfo.Value = GetRank().Model.SelfInfoDesc.Formatx(myRank.GetShowField());
					} else {
						// A player outside the rank with no own-rank entry is shown a value of 0.
						mViewData.MyInfo.Value = GetRank().Model.SelfInfoDesc.Formatx(0);
					}
				}
			} else {
				Optional<RankItem> firstRankItem = GetRank().Stream.Filter(i => {
					return i.PlayerID == mPlayerService.Player.PlayerID;
				}).GetFirst();
				if (firstRankItem.HasValue) {
					myRank = GetRank().Stream.Filter(i => {
						return i.PlayerID == mPlayerService.Player.PlayerID;
					}).GetFirst().Value;
					mViewData.MyRank.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_MY_RANK").Formatx(myRank.Rank);
					mViewData.MyInfo.Value = GetRank().Model.SelfInfoDesc.Formatx(myRank.GetShowField());
				} else {
					mViewData.MyRank.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_NO_MY_RANK");
					mViewData.MyInfo.Value = CommonExtensions.GetLan("OSACTIVITY_RANK_NO_MY_INFO");
				}
			}

			// The mission panel is rebuilt only after a rank refresh, never after a specials
			// refresh.
			UpdateMission();
		}

		/// <summary>
		/// Awards and the reward button are bound only for filled slots. The button is active while
		/// the award is claimable and not yet taken, and it shows the gained text once taken. The
		/// rank image name is built from the rank number, for example "rank_3".
		/// </summary>
		private void UpdateRankAward(OSRankItemVD vd, OSRankItem item)
		{
			if (!item.IsNobody) {
				vd.RankAwardDesc.Value = item.RankAwardDesc;
				vd.AwardItemID.Value = item.AwardItemID;
				ResetAwardVD(vd.AwardList);
				vd.AwardList.RefreshDataListAsync(
					mItemService.CreateAwardList(item.AwardModelList),
					(gridVD, award) => {
						string rightDes = GetAwardDes(award);

						gridVD.Data = award;
						gridVD.RightDesc.Value = rightDes.FormatColor(award.Quality.GetColor());
						gridVD.HasRightDesc.Value = rightDes.IsNotBlank();
						gridVD.ShowEffect.Value = CommonExtensions.IsShowGridEffect(award.Model);

						gridVD.SetItemID(award.ItemID);
						gridVD.SetBgNameByQuality(award.Quality);
						});

				vd.CanReward.Value = item.CanReward && !item.HasReward;
				vd.RewardBtnText.Value = CommonExtensions.GetLan("COMMON_REWARD_BTN_TEXT");
				if (item.HasReward && item.CanReward) {
					vd.RewardBtnText.Value = CommonExtensions.GetLan("COMMON_REWARD_GAINED_BTN_TEXT");
				}
				vd.Rank.Value = item.RankItem;
			}

			vd.IsNobody.Value = item.IsNobody;
			vd.RankImgName.Value = "rank_" + item.Rank;
		}

		/// <summary>
		/// For goods with extra text "X" and Num 3 the result is "X*3". Without the extra text it
		/// is "3". With Num 1 and no extra text it is empty, which hides the right-hand
		/// description.
		/// </summary>
		private string GetAwardDes(Award award)
		{
			string rightDes = string.Empty;
			if (award.Model.ItemType == SGItemType.GOODS) {
				if (((GoodsModel)award.Model).ExtraDesc.IsNotBlank()) {
					rightDes += ((GoodsModel)award.Model).ExtraDesc;
				}
				if (award.Num > 1) {
					if (rightDes != string.Empty) {
						rightDes += "*";
					}
					rightDes += award.Num;
				}
			} else {
				if (award.Num > 1) {
					rightDes += award.Num;
				}
			}
			return rightDes;
		}

		private void ResetAwardVD(ListViewData<ItemGridViewData> awardList)
		{
			awardList.DataList.Stream().ForEach(i => {
				i.ShowEffect.Value = false;
				i.SetBgNameByQuality(Quality.WHITE);
			});
		}
		#endregion

		#region 限时特卖
		/// <summary>
		/// Each row's price comes from the first cost demand of a trial buy action. The remaining
		/// count is MaxTimes minus BuyTimes, so max 5 with 2 bought gives "3/5", and the count
		/// turns red at 0.
		/// </summary>
		IEnumerator<Yieldable> UpdateSpecials()
		{
			IList<OSActivitySpecials> specialList = mOSRankService.GetOSASpecialList();

			yield return mViewData.SpecialsList.RefreshDataListAsync(specialList, (vd, special) => {

				vd.Desc.Value = special.Model.Desc;
				vd.SpecialItemID.Value = special.Model.ItemID;

				IList<Award> aList = mItemService.CreateAwardList(special.Model.Awards);
				ResetAwardVD(vd.AwardList);
				vd.AwardList.RefreshDataListAsync(aList, (_vd, award) => {
					string rightDes = GetAwardDes(award);

					_vd.Data = award;
					_vd.RightDesc.Value = rightDes.FormatColor(award.Quality.GetColor());
					_vd.HasRightDesc.Value = rightDes.IsNotBlank();
					_vd.ShowEffect.Value = CommonExtensions.IsShowGridEffect(award.Model);

					_vd.SetItemID(award.ItemID);
					_vd.SetBgNameByQuality(award.Quality);
				});

				vd.OldPriceDesc.Value = CommonExtensions.GetLan("OSACTIVITY_SPECIALS_OLD_PRICE").Formatx(special.Model.BuyOldCost);
				ActionResult ar = mItemService.TryToDoAction(LocalAction.OS_ACTIVITY_BUY_SPECIALS_NORMAL, special.Model);
				vd.NewPrice.Value = ar.GetFirstCostDemandResult().ExpectValue;
				vd.NewPriceDesc.Value = CommonExtensions.GetLan("OSACTIVITY_SPECIALS_NEW_PRICE").Formatx(ar.GetFirstCostDemandResult().ExpectValue);
				vd.BuyTimes.Value = special.MaxTimes - special.BuyTimes;
				vd.MaxTimes.Value = special.MaxTimes;

				string maxTimes = ("/" + special.MaxTimes).FormatColor(Color.white);
				vd.BuyCountDesc.Value = CommonExtensions.GetLan("OSACTIVITY_SPECIALS_BUY_COUNT").FormatGreen().Formatx((vd.BuyTimes > 0 ? vd.BuyTimes.Value.ToString().FormatColor(Color.white) : vd.BuyTimes.Value.ToString().FormatRed()) + maxTimes);
				vd.CanBuy.Value = true;
			});
		}
		#endregion

		/// <summary>
		/// Index 0 selects the rank tab and 1 the specials tab. Any other index clears both flags,
		/// so UpdateData refreshes neither list.
		/// </summary>
		public void ClickTab(int index)
		{
			mViewData.ShowRankSelectImg.Value = index == 0;
			mViewData.ShowSpecialsSelectImg.Value = index == 1;
			UpdateData();
		}

		/// <summary>
		/// Soldiers open the soldier info view. Other items open tips with the owned count, which
		/// is 0 when the package does not hold the item.
		/// </summary>
		public void OpenCommonTips(Award award)
		{
			if (award.Model.ItemType == SGItemType.SOLDIER) {
				ViewFacade.OpenBarracksSoldierInfo(award.ItemID);
			} else {
				long goodsNum = 0;
				if (mPackagesService.HasGoods(award.ItemID)) {
					goodsNum = mPackagesService.GetGoodsNum(award.ItemID);
				}
				ViewFacade.OpenCommonTips(award.ItemID, goodsNum);
			}
		}

		/// <summary>
		/// On success, only the local player's row is switched to the gained state. The lock is
		/// released once the request has finished.
		/// </summary>
		public IEnumerator<Yieldable> GainRankAward(int itemID)
		{
			if (this.mRankRewardLock) {
				yield break;
			}
			mRankRewardLock = true;
			yield return mOSRankService.GainRankAward(itemID, (succ) => {
				if (succ) {
					foreach (OSRankItemVD a in mViewData.RankList.DataList) {
						if (a.Rank.Value.PlayerID == mPlayerService.Player.PlayerID) {
							a.CanReward.Value = false;
							a.RewardBtnText.Value = CommonExtensions.GetLan("COMMON_REWARD_GAINED_BTN_TEXT");
							break;
						}
					}
				}
			});
			mRankRewardLock = false;
		}

		/// <summary>
		/// The purchase runs only after the player confirms. On success, the matching row's
		/// remaining count is lowered by one and its count text is rebuilt.
		/// </summary>
		public void BuySpecials(int itemID, long price)
		{
			Action okCallBack = () => {
				mOSRankService.BuySpecials(itemID, (succ) => {
					if (succ) {
						foreach (OSSpecialsItemVD vd in mViewData.SpecialsList.DataList) {
							if (vd.SpecialItemID == itemID) {
								int newTimes = vd.BuyTimes.Value - 1;
								vd.BuyTimes.Value = newTimes == 0 ? 0 : newTimes;
								string maxTimes = ("/" + vd.MaxTimes).FormatColor(Color.white);
								vd.BuyCountDesc.Value = CommonExtensions.GetLan("OSACTIVITY_SPECIALS_BUY_COUNT").FormatGreen().Formatx((vd.BuyTimes > 0 ? vd.BuyTimes.Value.ToString().FormatColor(Color.white) : vd.BuyTimes.Value.ToString().FormatRed()) + maxTimes);
								break;
							}
						}
					}
				});
			};
			string msg = CommonExtensions.GetLan("OSACTIVITY_SPECIALS_BUY_TIP").Formatx(price);
			ViewFacade.OpenNormalConfirmBox(msg, okCallBack, null, true, ConfirmBoxNotPromptType.EMPTY);
		}

		public void OpenGoto(TimeLimitedMission m)
		{
			mMissionService.DoLinkOperation(m.Model.ParamsList);
		}

		/// <summary>
		/// Guards against sending a second claim for the same mission while the first is still
		/// waiting.
		/// </summary>
		public IEnumerator<Yieldable> RewardOSA(int itemID)
		{
			if (mReceiveAwardLock) {
				yield break;
			}
			mReceiveAwardLock = true;
			yield return mMissionService.ReceiveAward(itemID);
			mReceiveAwardLock = false;
		}

		private SGRankType GetRankType()
		{
			return mOSRankService.GetRankType();
		}

		/// <summary>
		/// The rank shown always follows the rank type currently reported by the service.
		/// </summary>
		private MRank.Domain.Rank GetRank()
		{
			return mRankService.GetRank(GetRankType());
		}
	}
}
