/*
 * Drives a tabbed activity screen where each tab stands for one ActivityModel in the view data's
 * ModelList, and the selected tab decides which section is filled. OnViewEntered reads the
 * requested activity type from args[0] and selects that tab. OnViewActivated starts two one-second
 * loops, one for open-state checks and one for countdown refreshes, subscribes to the service
 * event groups and runs the first refresh. UpdateVD either fills view data straight from services
 * or only sends a server request, and the matching event handler redraws the section when the data
 * arrives. Player actions call services and rely on those same events to redraw; OnViewDeactivate
 * cancels the loops and removes every handler it added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using FF.Common.Stream;
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MActivity.Domain.Notice;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.View.Meal;
using Assets.Src.SG.M.MActivity.View.Gift;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MActivity.View.Roulette;
using Assets.Src.SG.M.MActivity.Domain.Roulette;
using System.Linq;
using Assets.Src.SG.M.MActivity.View.LimitTime;
using Assets.Src.SG.M.MActivity.Domain.LimitTime;
using Assets.Src.SG.M.MActivity.View.VIP;
using Assets.Src.SG.M.MVip.Domain;
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using Assets.Src.SG.M.MDailyLogin.View;
using Assets.Src.SG.M.MActivity.Domain.SoldierDial;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MActivity.View.CapitalOccupy;
using Assets.Src.SG.M.MCommon.Report.Domain.Legion;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MActivity.View.FirstCharge;
using Assets.Src.SG.M.MPayPlan;
using Assets.Src.SG.M.MCommon.Tips;

namespace Assets.Src.SG.M.MActivity.View {
	
	/// <summary>
	/// Shared state is small: the requested activity type and the list of running timer jobs.
	/// Everything else is read from the injected view data and services on each call.
	/// </summary>
	class ActivityPresenter : Presenter {
		
		[Inject(false)]
		private ActivityViewData mViewData;
		[Inject(false)]
		private ItemService mItemService;
		[Inject(false)]
		private VipService mVipService;
		[Inject(false)]
		private ResourcesService mResService;
		[Inject(false)]
		private ResourcesEventGroup mResEG;
		[Inject(false)]
		private ActivityService mActivityService;
		[Inject(false)]
		private MissionEventGroup mMissionEG;
		[Inject(false)]
		private MissionService mMissionService;
		[Inject(false)]
		private ActivityEventGroup mActivityEG;
		[Inject(false)]
		private TipsService mTS;
		[Inject(false)]
		private PayPlanService mPayPlanService;
		[Inject(false)]
		private RouletteRemoteService mRouletteRS;
		[Inject(false)]
		private RankService mRankService;
		[Inject(false)]
		private RankEventGroup mRankEG;
		[Inject(false)]
		private VipEventGroup mVipEG;
		[Inject(false)]
		private ShopService mShopService;
		[Inject(false)]
		private ShopEventGroup mShopEG;
		[Inject(false)]
		private WorldEventGroup mWorldEG;
		[Inject(false)]
		private WorldService mWorldService;
		[Inject(false)]
		private SoldierDialRemoteService mSoldierDialRS;
		
		/// <summary>
		/// Read only by InitSelectTab to pick the starting tab.
		/// </summary>
		private SGActivityType seleteTypeArgs;
		/// <summary>
		/// Holds only the CheckOpen and CountDownTime jobs. OnViewDeactivate cancels and clears the
		/// list, so a later activation starts fresh loops instead of stacking extra ones.
		/// </summary>
		private IList<Job> jobList = new List<Job>();
		
		/// <summary>
		/// The index is shared by Tabbar, ModelList and the content pages, because InitTabbar
		/// builds them in the same order. Selecting a tab always refreshes the new section at once.
		/// </summary>
		public void SelectTab(int index) {
			mViewData.SelectTab(index);
			UpdateVD();
		}
		
		/// <summary>
		/// Requires the selected tab index to be a valid ModelList index, since it indexes the list
		/// directly.
		/// </summary>
		ActivityModel SelectModel {
			get {
				return mViewData.ModelList[(int)mViewData.Tabbar.SelectedIndex];
			}
		}

		/// <summary>
		/// Adds one tab per model in list order and sets one page per model. This keeps tab i,
		/// model i and page i in step, which SelectModel and GetTypeTab rely on.
		/// </summary>
		public void InitTabbar() {
			mViewData.ModelList.Stream().ForEach(model => {
				mViewData.Tabbar.AddTab(model.Name, true);
			});
			mViewData.ContentVisible.SetPageCount(mViewData.ModelList.Count);
		}

		/// <summary>
		/// Uses the first model whose type matches the requested type. If there is no match,
		/// SearchIndex gives -1 and the first tab is used: asking for ROULETTE when no roulette
		/// model is listed selects index 0.
		/// </summary>
		void InitSelectTab() {
			int index = mViewData.ModelList.SearchIndex(model => model.Type == seleteTypeArgs);
			if (index < 0) {
				index = 0;
			}
			SelectTab(index);
		}

		/// <summary>
		/// Runs once a second. It shows or hides each tab by whether its activity is open, and
		/// closes the view and ends the loop once every activity is closed. allClosed is a local
		/// captured by the lambda, so any open model clears it for this pass.
		/// </summary>
		private IEnumerator<Yieldable> CheckOpen() {
			while (true) {
				bool allClosed = true;
				mViewData.ModelList.Stream().ForEach(model => {
					bool isOpen = mActivityService.IsActivityOpen(model.Type);
					GetTypeTab(model).Visible.Value = isOpen;
					if (isOpen) {
						allClosed = false;
					}
				});
				if (allClosed) {
					CloseView();
					yield break;
				}

				// Reached only when at least one tab was just made visible, so SelectVisibleTab
				// can find a visible tab.
				SelectVisibleTab();
				yield return Jobs.WaitSecond(1, true);
			}
		}

		/// <summary>
		/// Acts only when the current index is in range and points at a hidden tab. It then jumps
		/// to the first visible tab, which also refreshes that section through SelectTab.
		/// </summary>
		void SelectVisibleTab() {
			if (mViewData.Tabbar.SelectedIndex >= 0
				&& mViewData.Tabbar.SelectedIndex < mViewData.Tabbar.TabList.Count
				&& !mViewData.Tabbar.TabList[(int)mViewData.Tabbar.SelectedIndex].Visible) {
				SelectTab(mViewData.Tabbar.TabList.IndexOf(mViewData.Tabbar.TabList.Stream().Filter(tab => tab.Visible).GetFirst().Value));
			}
		}
		
		/// <summary>
		/// Finds the tab by the model's position in ModelList, so the model must be one of that
		/// list's entries.
		/// </summary>
		TabViewData GetTypeTab(ActivityModel model) {
			return mViewData.Tabbar.TabList[mViewData.ModelList.IndexOf(model)];
		}
		
		/// <summary>
		/// Flags are tested in a fixed order, and the first match wins: rank, period rank, gift,
		/// mission gift, soldier dial. Only models with none of these flags reach the type switch.
		/// Rank branches request data, and OnRankChange draws it when it arrives.
		/// </summary>
		void UpdateVD() {
			ActivityModel model = this.SelectModel;
			if (model.IsRank) {
				// Drops the stored rank data for this type before asking for it again.
				mRankService.ClearRank(model.RankType);
				mRankService.GetRankInfo(model.RankType);
			}
			else if (model.IsPeriodRank) {
				mRankService.ClearRank(model.RankType);
				// A period rank needs both the reward table and the ranking list, keyed by the
				// period activity ID.
				mRankService.GetActivityRankRewardInfo(model.PeriodActivityID, model.RankType);
				mRankService.GetActivityRankInfo(model.PeriodActivityID, model.RankType);
			}
			else if (model.IsGift) {
				UpdateGiftBag();
			}
			else if (model.IsMissionGift) {
				UpdateMissionGiftBag();
			}
			else if (model.SoldierDial) {
				// Entering the tab clears Turning. TurnSoldierDial starts only when Turning is
				// false, so a turn that ended while another tab was shown cannot block the dial.
				mViewData.GetSoldierDialVD(model).Turning.Value = false;
				UpdateSoldierDialVD();
			}
			else {
				switch (model.Type) {
					case SGActivityType.TAKE_MEAL:
						UpdateMealVD();
						break;
					case SGActivityType.ROULETTE:
						UpdateRouletteVD();
						break;
					case SGActivityType.NOTICE:
						UpdateNotice();
						break;
					case SGActivityType.FIRST_CHARGE:
						UpdateFirstCharge();
						break;
					case SGActivityType.VIP:
						UpdateVIPVD();
						break;
					case SGActivityType.TIME_DISCOUNT:
						UpdateLimitTimeVD();
						break;
					case SGActivityType.TIME_LIMIT_DISCOUNT:
						// These two cases only send requests. onShopChanged,
						// onGetCapitalOccupyInfoSucc and OnMissionPackChanged draw the results.
						RequestLimitBuyShop();
						break;
					case SGActivityType.CAPITAL_OCCUPY:
						RequestCapitalOccupy();
						break;
					default:
						// Any type with no branch above only gets an editor-side error that names
						// the type.
						this.ShowErrorInEditor("对应活动类型{0}没有更新数据", model.Type.GetName());
						break;
				}
			}
		}

		/// <summary>
		/// Fills the section only while the first pay plan reward is unclaimed. Awards come from
		/// the first FIRST_PAY_PLAN mission. The button shows the charge text before the player
		/// pays and the reward text after, which matches the two paths in FirstCharge.
		/// </summary>
		void UpdateFirstCharge() {
			ActivityModel model = this.SelectModel;;
			if (model.Type == SGActivityType.FIRST_CHARGE && !mPayPlanService.HasRewardedFirstPayPlan()) {
				ActivityFirstChargeViewData firstChargeVD = mViewData.GetViewData<ActivityFirstChargeViewData>(model);
				firstChargeVD.AwardList.Update(mMissionService.GetMissionList(SGMissionType.FIRST_PAY_PLAN).Stream().GetFirst().Value.AwardList);
				firstChargeVD.FirstChargeBtnText.Value = (!mPayPlanService.HasFinishFirstPayPlan()) ? "ACTIVITY_FIRST_CHARGE_FIRST_CHARGE_BTN_TEXT".GetLan() : "COMMON_REWARD_BTN_TEXT".GetLan();
			}
		}
		
		void UpdateGiftBag() {
			ActivityModel model = this.SelectModel;
			if (model.IsGift) {
				// The GROW_GIFT bag gets the invest header on top of the shared gift list update.
				if (model.GiftType == GiftType.GROW_GIFT) {
					UpdateInvestPlan(model);
				}
				UpdateGiftList(model);
			}
		}

		void UpdateInvestPlan(ActivityModel model) {
			// The gift bag view data for GROW_GIFT must be an ActivityInvestViewData, or this cast
			// fails.
			ActivityInvestViewData investPlanVD = (ActivityInvestViewData)mViewData.GetGiftBagVD(model);
			// The VIP limit and SYCEE cost both come from InvestGiftBagModel, the same values
			// BuyInvest checks.
			investPlanVD.VipDesc.Value = "ACTIVITY_INVEST_PLAN_VIP_DESC".GetLan().Formatx(InvestGiftBagModel.BuyVIPLimitLevel);
			investPlanVD.IconAndNum.IconName.Value = TextUtil.GetResSpriteName(ResourcesType.SYCEE);
			investPlanVD.IconAndNum.NumStr.Value = InvestGiftBagModel.BuyCostNum.ToString();
		}

		void UpdateGiftList(ActivityModel model) {
			if (model.IsNotNull()) {
				ActivityGiftBagViewData gbVD = mViewData.GetGiftBagVD(model);
				// The header (model plus detail text) is set first, then the gift entries for this
				// gift type come from the activity service.
				gbVD.Update(model, GetActivityDetailDesc(model));
				gbVD.Update(mActivityService.GetGiftBag(model.GiftType));
			}
		}

		void UpdateMissionGiftBag() {
			ActivityModel model = this.SelectModel;
			if (model.IsMissionGift) {
				UpdateMissionGiftList(model);
			}
		}

		/// <summary>
		/// Each mission of the model's mission type becomes one row, and UpdateMissionGiftItem
		/// fills it.
		/// </summary>
		void UpdateMissionGiftList(ActivityModel model) {
			if (model.IsNotNull()) {
				ActivityMissionGiftBagViewData mgbVD = mViewData.GetMissionGiftBagVD(model);
				mgbVD.Update(model, GetActivityDetailDesc(model));
				IList<Mission> missionList = mMissionService.GetMissionList(model.MissionType);
				mgbVD.Update(
					missionList, 
					(giftVD, mission) => {
						UpdateMissionGiftItem(model, giftVD, mission);
					}
				);
			}
		}

		/// <summary>
		/// Fills the row from the mission first. VIP_WELFARE then overrides it: the gain button
		/// shows when the mission is finished, the charge button shows while it is unfinished and
		/// unrewarded, and the progress text is emptied.
		/// </summary>
		private void UpdateMissionGiftItem(ActivityModel model, ActivityGiftItemViewData giftVD, Mission mission) {
			giftVD.Update(mission);
			if (model.Type == SGActivityType.VIP_WELFARE) {
				giftVD.ShowGainBtn.Value = mission.IsFinished;
				giftVD.ShowChargeBtn.Value = mission.IsUnfinishedAndUnrewarded;
				giftVD.ProBarText.Value = string.Empty;
				if (mission.IsUnfinishedAndUnrewarded) {
					// Appends the VIP experience still needed, in green: a gift with MaxExp 500
					// and current Exp 320 shows 180.
					giftVD.Name.Value = mission.Model.Desc.AppendBlank().Append("ACTIVITY_VIP_WELFATRE_CHARGE_NUM_DESC".GetLan().Formatx(mVipService.GetVipGift(mission.Alias).Model.MaxExp - mVipService.Vip.Exp).FormatGreen());
				}
			}
		}

		/// <summary>
		/// Re-runs the full refresh of the selected tab.
		/// </summary>
		public void ScrollToUpdateMore() {
			UpdateVD();
		}

		/// <summary>
		/// When ShowTime is set, the end-time line from GetActivitySwitchTimeDesc is put above the
		/// detail text.
		/// </summary>
		string GetActivityDetailDesc(ActivityModel model) {
			if (model.ShowTime) {
				return GetActivitySwitchTimeDesc(model).AppendLine().Append(model.DetailDesc);
			}
			return model.DetailDesc;
		}
		
		/// <summary>
		/// With several switches, it uses the first open one in SwitchIDList, or the first entry if
		/// none is open. With [A, B, C] where only B is open, index is 1. With one switch,
		/// TimeSwitchID wins over SwitchID when present. With no switch, the countdown text is
		/// formatted with an empty value.
		/// </summary>
		string GetActivitySwitchTimeDesc(ActivityModel model) {
			if (model.HasMultiSwitch) {
				int index = 0;
				for (int i = 0; i < model.SwitchIDList.Count; i++) {
					if (mActivityService.IsActivitySwitchOpen(model.SwitchIDList[i])) {
						index = i;
						break;
					}
				}
				return mActivityService.GetActivitySwitch(model.SwitchIDList[index]).GetEndTimeStr();
			}
			else if (model.HasSwitch) { 
				int switchID = model.SwitchID;
				if (model.HasTimeSwitchID) {
					switchID = model.TimeSwitchID;
				}
				return mActivityService.GetActivitySwitch(switchID).GetEndTimeStr();
			}
			return "ACTIVITY_SWITCH_TIME_COUNT_DOWN".GetLan().Formatx(string.Empty);
		}

		/// <summary>
		/// Only draws while CAPITAL_OCCUPY is selected. It writes one occupant legion name per
		/// CapitalMark value, then one row per mission of the model's mission type.
		/// </summary>
		void UpdateCapitalOccupyVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.CAPITAL_OCCUPY) {
				ActivityCapitalOccupyViewData vd = mViewData.GetViewData<ActivityCapitalOccupyViewData>(SGActivityType.CAPITAL_OCCUPY);
				CommonExtensions.GetValues<CapitalMark>().Stream().ForEach(i => {
					vd.GetOccupyName(i).Value = mWorldService.GetCapitalOccupyInfo(i).LegionName;
				});
				IList<Mission> missionList = mMissionService.GetMissionList(model.MissionType);
				vd.InfoList.RefreshDataList(missionList, (infoVD, mission) => {
					// The default title is the description followed by the "no legion" text on a
					// new line. It is replaced only when the first condition lists occupying
					// legions.
					string title = mission.Model.Desc.AppendBlank().AppendLine().Append("ACTIVITY_CAPITAL_OCCUPY_LEGION_NAME_EMPTY".GetLan());
					if (mission.ConditionList.IsNotBlank() && mission.ConditionList[0].CapOccupylegions.IsNotBlank()) {
						MissionCondition condition = mission.ConditionList[0];
						title = mission.Model.Desc.AppendBlank()
								.Append("ACTIVITY_CAPITAL_OCCUPY_TIME_DESC".GetLan().Formatx(condition.CapOccupyTime.FormatTimeSpan_YMD()))
								.AppendLine()
								.Append("ACTIVITY_CAPITAL_OCCUPY_LEGION_NAME_LIST"
									.GetLan().Formatx(condition.CapOccupylegions.Stream()
										.Map(i => i.LegionName)
										.ToList().ToString(",")));
					}
					infoVD.Title.Value = title;
					// Both award lists come from the same mission awards, created once with the
					// CHIEF position and once with NORMAL. Awards whose number comes out as zero
					// for that position are dropped.
					infoVD.ChiefAwardList.Update(mission.Model.Awards.Stream().Map(i => mItemService.CreateAward(i,  mission, new Dictionary<string, object>{{"legionPosition", LegionPosition.CHIEF.GetName()}})).Filter(i => i.Num > 0).ToList());
					infoVD.MemberAwardList.Update(mission.Model.Awards.Stream().Map(i => mItemService.CreateAward(i,  mission, new Dictionary<string, object>{{"legionPosition", LegionPosition.NORMAL.GetName()}})).Filter(i => i.Num > 0).ToList());
				});
			}
		}

		void UpdateNotice() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.NOTICE) {
				ActivityNoticeViewData vd = mViewData.GetViewData<ActivityNoticeViewData>(model);
				// Notices are sorted by Priority, lowest first: priorities 3, 1, 2 display as 1,
				// 2, 3.
				IList<NoticeModel> data = mItemService.GetItemModels<NoticeModel>(SGItemType.NOTICE).Stream().Sort((a, b) => a.Priority - b.Priority).ToList();
				vd.NoticeList.RefreshDataList(data, (noticeVD, noticeModel) => {
					noticeVD.Update(noticeModel);
				});
			}
		}

		void UpdateMealVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.TAKE_MEAL) {
				ActivityMealViewData mealVD = mViewData.GetViewData<ActivityMealViewData>(model);
				// Each entry of MealMissionList is resolved to its Mission through the out
				// parameter, and one row is built per entry.
				mealVD.MealList.RefreshDataList(model.MealMissionList.Stream().Map(meal => {
					Mission mealMission; 
					mMissionService.GetMission(meal, out mealMission);
					return mealMission;
				}).ToList(), (mealItemVD, mission) => {
					mealItemVD.Update(mission);
				});
				// Meal can be claimed when any row shows its effect. GainMeal uses the same test.
				mealVD.CanGain.Value = mealVD.MealList.DataList.Stream().MatchAny(meal => meal.ShowEffect);
				// While nothing can be claimed, the text counts down to the next meal start.
				// Otherwise it shows a zero time span.
				mealVD.Time.Value = "ACTIVITY_MEAL_TIME_DESC".GetLan().Formatx(((!mealVD.CanGain) ? GetNextGainMealTime() : 0L).FormatTimeSpan(false));
			}
		}
		
		/// <summary>
		/// Returns milliseconds until the nearest meal start still ahead; [0] of each MealTimeList
		/// entry is the start hour. When the current hour is at or past every start, all starts
		/// move 24 hours ahead. With starts 12 and 18 at 19:30:00, they become 36 and 42, giving
		/// (129600 − 70200) × 1000 = 59,400,000 ms. At 13:00, the 12 o'clock entry yields
		/// int.MaxValue, so Min picks 18 and returns 18,000,000 ms.
		/// </summary>
		long GetNextGainMealTime() {
			DateTime nowDateTime = GameClock.GameTime.TimeToDateTime();
			bool falg = mActivityService.GetModel(SGActivityType.TAKE_MEAL).MealTimeList.Stream().MatchAll(timeListStr => nowDateTime.Hour >= timeListStr[0]);
			return mActivityService.GetModel(SGActivityType.TAKE_MEAL).MealTimeList.Stream()
					.Map(timeList => {
						int startHour =	timeList[0] + (falg ? 24 : 0);
						int endHour = timeList[1] + (falg ? 24 : 0);
						if (nowDateTime.Hour < startHour) {
							return (startHour * 3600 - (nowDateTime.Hour * 3600 + nowDateTime.Minute * 60 + nowDateTime.Second)) * 1000;
						}
						return int.MaxValue;
			}).Min().Value;
		}

		void UpdateRouletteVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.ROULETTE) {
				// Turn counts are refreshed in the service before they are read below.
				mActivityService.UpdateRouletteTimes();
				ActivityRouletteViewData rouletteVD = mViewData.GetViewData<ActivityRouletteViewData>(model);
				rouletteVD.FinishTime.Clear();
				long finishTimes = mActivityService.Roulette.FinishTimes;
				// The finish count is split into one string per digit: 305 becomes "3", "0", "5".
				finishTimes.ToString().ToCharArray().Stream().ForEach(i => {
					rouletteVD.FinishTime.Add(i.ToString());
				});
				Resource res = mResService.GetResource(mActivityService.Roulette.Model.ResType);
				// The cost line shows the points still missing for the next turn
				// (NextTimeTurnPoints minus TurnPoints), followed by the used count in green.
				rouletteVD.FinishStr.Value = "ACTIVITY_ROULETTE_NEXT_TIME_COST_DESC".GetLan().Formatx(res.NextTimeTurnPoints - res.TurnPoints).AppendLine()
					.Append("ACTIVITY_ROULETTE_USED_TIME_PROMPT".GetLan().Formatx(mActivityService.Roulette.FinishTimes.ToString().FormatGreen()));
				rouletteVD.ShowFreeTime.Value = mActivityService.Roulette.FreeTimes > 0;
				// With a free turn, the free text replaces the remaining-turn count.
				rouletteVD.TimeStr.Value = (!rouletteVD.ShowFreeTime) ? "ACTIVITY_ROULETTE_TIME_DESC".GetLan().Formatx(mActivityService.Roulette.CanUseTimes.ToString().FormatGreen()) : "VIP_CLEAR_CD_FREE".GetLan();
			}
		}

		/// <summary>
		/// Once a second, it redraws the selected section's basic header so end-time text keeps
		/// moving. TIME_DISCOUNT and TAKE_MEAL also rebuild their lists, because their contents
		/// depend on the clock.
		/// </summary>
		private IEnumerator<Yieldable> CountDownTime() {
			while (true) {
				ActivityModel model = this.SelectModel;
				ActivityBasicViewData vd = mViewData.GetViewData<ActivityBasicViewData>(model);
				vd.Update(model, GetActivityDetailDesc(model));
				switch (model.Type) {
					case SGActivityType.TIME_DISCOUNT:
						UpdateLimitTimeVD();
						break;
					case SGActivityType.TAKE_MEAL:
						UpdateMealVD();
						break;
				}
				yield return Jobs.WaitSecond(1, true);
			}
		}

		void UpdateVIPVD() {
			if (this.SelectModel.Type == SGActivityType.VIP) {
				// Runs as a separate job and is not added to jobList.
				DoUpdateVIPVD().RunAsJob(
				);
			}
		}
		
		private IEnumerator<Yieldable> DoUpdateVIPVD() {
			ActivityModel model = mActivityService.GetModel(SGActivityType.VIP);
			Stream<VipGift> giftStream = mVipService.GetVipGiftList().Stream();
			// Unbought gifts are listed first, then bought ones, with the same gift stream
			// filtered twice.
			yield return mViewData.GetViewData<ActivityVIPGiftViewData>(model).VIPGiftList.RefreshDataListAsync(
					giftStream.Filter(i => !i.Buyed).Concat(giftStream.Filter(i => i.Buyed)).ToList(), 
					(vd, gift) => {
						vd.ItemID.Value = gift.ItemID;
						vd.Name.Value = gift.Model.AwardDesc;
						// The displayed price is the expected value of the first cost demand from
						// trying VIP_BUY_GIFT_NORMAL on the gift.
						vd.Cost.Update(ResourcesType.SYCEE, mItemService.TryToDoAction(LocalAction.VIP_BUY_GIFT_NORMAL, gift.Model).GetFirstCostDemandResult().ExpectValue.ToString());
						vd.AwardList.AwardList.RefreshDataList(mItemService.CreateAwardList(gift.Model.Awards), (awardVD, award) => {
							awardVD.Update(award);
						});
						// Bought gifts cannot be bought again and show the finished button text.
						vd.CanBuy.Value = !gift.Buyed;
						if (gift.Buyed) {
							vd.BtnText.Value = "COMMON_BUY_BTN_FINISH_TEXT".GetLan();
						}
						else {
							vd.BtnText.Value = "COMMON_BUY_BTN_TEXT".GetLan();
						}
					}
				);
		}

		void UpdateLegionRankVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.LEGION_RANK) {
				ActivityLegionLevelRankViewData vd = mViewData.GetViewData<ActivityLegionLevelRankViewData>(model);
				// Only draws while LEGION_RANK is selected. The shared rank header and list are
				// drawn first.
				UpdateRankVD(vd, model.Type);
				// Two refreshes run on the same award list. The chief award models fill ChiefVD,
				// then the OS_LEGION_LEVEL_RANK models fill MemberVD.
				vd.RankAwardList.RefreshDataList(mRankService.GetRankAwardModelList(RankAwardType.OS_LEGION_LEVEL_RANK_CHIEF), (rankAwardVD, awardModel) => {
					rankAwardVD.ChiefVD.Update(awardModel);
					rankAwardVD.ChiefVD.Update(mItemService.CreateAwardList(awardModel.Awards));
				});
				vd.RankAwardList.RefreshDataList(mRankService.GetRankAwardModelList(RankAwardType.OS_LEGION_LEVEL_RANK), (rankAwardVD, awardModel) => {
					rankAwardVD.MemberVD.Update(mItemService.CreateAwardList(awardModel.Awards));
				});
			}
		}

		void UpdateLegionPowerRankVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.LEGION_POWER_RANK) {
				ActivityRankViewData vd = mViewData.GetViewData<ActivityRankViewData>(model);
				UpdateRankVD(vd, model.Type);
				// Power rank uses a single award list, filled by UpdateRankAwardListVD.
				UpdateRankAwardListVD(vd.AwardList, RankAwardType.OS_LEGION_POWER_RANK);
			}
		}
		
		/// <summary>
		/// Fills each award row with its model and the awards created from it.
		/// </summary>
		void UpdateRankAwardListVD(ListViewData<RankAwardViewData> vd, RankAwardType type) {
			vd.RefreshDataList(mRankService.GetRankAwardModelList(type), 
				(awardVD, model) => {
					awardVD.Update(model);
					awardVD.Update(mItemService.CreateAwardList(model.Awards));
				});
		}

		/// <summary>
		/// Looks up the model by type through the service rather than through SelectModel. It shows
		/// the player's rank number when ranked, otherwise the out-of-rank text.
		/// </summary>
		void UpdateRankVD(ActivityRankViewData vd, SGActivityType type) {
			ActivityModel model = mActivityService.GetModel(type);
			vd.RankBtnText.Value = model.Name;
			vd.Update(mRankService.GetRankModel(model.RankType));
			MRank.Domain.Rank rank = mRankService.GetRank(model.RankType);
			if (rank.IsInRank()) {
				vd.MyRankDesc.Value = "ACTIVITY_RANK_TYPE_MY_RANK_TIP".GetLan().Formatx(rank.MyRank().Rank);
			}
			else {
				vd.MyRankDesc.Value = "ACTIVITY_RANK_TYPE_OUT_RANK_TIP".GetLan();
			}
			vd.RankItemList.RefreshDataList(rank.Stream.ToList(), (itemVD, item) => {
				itemVD.Update(rank, item);
			});
		}

		void UpdatePeriodRankVD() {
			ActivityModel model = this.SelectModel;
			if (model.IsPeriodRank) {
				// Runs as a separate job and is not added to jobList.
				DoUpdatePeriodRankReward(model).RunAsJob(
				);
			}
		}

		private IEnumerator<Yieldable> DoUpdatePeriodRankReward(ActivityModel model) {
			if (model.IsNotNull()) {
				ActivityPeriodRankViewData periodRankVD = mViewData.GetPeriodRankVD(model);
				// Keeps one award list per rank position and drops empty ones; nothing is drawn if
				// all are empty.
				IList<IList<Award>> awardList = mRankService.GetActivityRankReward(model.RankType).AwardList.Stream()
					.Filter(FFExtensions.IsNotBlank<Award>).ToList();
				if (awardList.IsNotBlank()) {
					yield return periodRankVD.VIPGiftList.RefreshDataListAsync(awardList, (vd, awards) => {
						// The rank number is the row's position in the filtered list plus one. It
						// builds the name key and is compared with the player's rank.
						int rank = awardList.IndexOf(awards) + 1;
						vd.Name.Value = ("ACTIVITY_RANK_" + model.RankType.GetName() + "_NAME_" + rank).GetLan();
						vd.AwardList.AwardList.RefreshDataList(awards, (awardVD, award) => {
							awardVD.Update(award);
						});
						vd.BtnText.Value = "COMMON_REWARD_BTN_TEXT".GetLan();
						vd.CanBuy.Value = mRankService.CanGainPeriodRankReward(model.RankType);
						// The claim marker shows only on the row whose rank equals the player's
						// current rank, and only while the reward can be claimed and the player is
						// ranked.
						vd.ShowCanBuy.Value = (vd.CanBuy && mRankService.GetRank(model.RankType).IsInRank() && mRankService.GetRank(model.RankType).MyRank().Rank == rank); 
					});
				}
			}
		}

		void UpdateLimitTimeVD() {
			ActivityModel model = this.SelectModel;
			if (model.Type == SGActivityType.TIME_DISCOUNT) {
				// Only limit-time items whose switch is open are listed. Each row gets its
				// switch's end-time text.
				mViewData.GetViewData<ActivityLimitTimeViewData>(model).DataList.RefreshDataList(
					mItemService.GetItemModels<LimitTimeActivityModel>(SGItemType.LIMIT_TIME_ACTIVITY).Stream()
							.Filter(i => mActivityService.IsActivitySwitchOpen(i.SwitchID)).ToList(), 
					(limitTimeItemVD, limitTimeItemModel) => {
						limitTimeItemVD.Update(limitTimeItemModel, mActivityService.GetActivitySwitch(limitTimeItemModel.SwitchID).GetEndTimeStr());
					});
			}
		}
		
		/// <summary>
		/// Request only; onShopChanged draws the goods when the shop event fires.
		/// </summary>
		void RequestLimitBuyShop() {
			mShopService.GetShopInfos(ShopType.TIME_LIMIT_DISCOUNT);
		}

		void RequestCapitalOccupy() {
			// Both the missions and the capital occupants are needed. OnMissionPackChanged and
			// onGetCapitalOccupyInfoSucc each redraw the section.
			mMissionService.RequestSysMissions();
			mWorldService.RequestCapitalsOccupyInfo();
		}

		void UpdateLimitBuyVD() {
			DoUpdateLimitBuyGoodsList().RunAsJob(
			);
		}
		
		private IEnumerator<Yieldable> DoUpdateLimitBuyGoodsList() {
			ActivityModel model = mActivityService.GetModel(SGActivityType.TIME_LIMIT_DISCOUNT);
			// Rows come from the TIME_LIMIT_DISCOUNT shop goods, and the displayed award pairs the
			// goods item with its goods count.
			yield return mViewData.GetViewData<ActivityLimitBuyViewData>(model).GoodsList.RefreshDataListAsync(
				mShopService.GetShopGoodsList(ShopType.TIME_LIMIT_DISCOUNT),
				(vd, goods) => {
					vd.ID.Value = goods.ID;
					vd.Desc.Value = goods.Name;
					vd.SpecialItemID.Value = goods.ItemID;
					vd.AwardVD.Update(mItemService.CreateAward(new AwardDTO() {itemID = goods.GoodsModel.ItemID, number = goods.GoodsNum}));
					vd.OldPriceDesc.Value = "OSACTIVITY_SPECIALS_OLD_PRICE".GetLan().Formatx(goods.Model.FadePrice.ToString().FormatRed());
					vd.NewPrice.Value = (long)goods.Price;
					vd.NewPriceDesc.Value = "OSACTIVITY_SPECIALS_NEW_PRICE".GetLan().Formatx(vd.NewPrice);
					// Goods can be bought only while Number is above zero. The count reads
					// "remaining/max", red at zero and green otherwise: Number 2, MaxNumber 5
					// shows a green "2/5".
					vd.CanBuy.Value = goods.Number > 0;
					vd.BuyCountDesc.Value = "OSACTIVITY_SPECIALS_BUY_COUNT".GetLan().Formatx(((!vd.CanBuy) ? goods.Number.ToString().FormatRed() : goods.Number.ToString().FormatGreen()) + "/" + goods.MaxNumber);
				}
			);
		}

		void UpdateSoldierDialVD() {
			if (this.SelectModel.SoldierDial) {
				ActivityModel model = this.SelectModel;
				ActivitySoldierDialViewData vd = mViewData.GetSoldierDialVD(model);
				// The free button shows whenever the player holds the dial's free resource. Both
				// costs are shown in SYCEE.
				vd.ShowFreeBtn.Value = mResService.HasResourceNum(mActivityService.SoldierDial.Model.FreeResType);
				vd.OneTimeCost.Update(ResourcesType.SYCEE, mActivityService.SoldierDial.Model.NormalCost.ToString());
				vd.MultiTimeCost.Update(ResourcesType.SYCEE, mActivityService.SoldierDial.Model.MultiCost.ToString());
			}
		}

		public void ShowItem(AwardGridViewData vd) {
			mTS.ShowTips((int)vd.ItemGrid.ItemID, vd.Num);
		}
		
		/// <summary>
		/// Looked up again on every access: the first GIFT_LIST model of type GROW_GIFT.
		/// </summary>
		GiftBagModel InvestGiftBagModel {
			get {
				return mItemService.GetItemModels<GiftBagModel>(SGItemType.GIFT_LIST).Stream().Filter((item) => {
						return item.Type == GiftType.GROW_GIFT;
				}).GetFirst().Value;
			}
		}

		/// <summary>
		/// After the first payment, this claims the award of the first FIRST_PAY_PLAN mission.
		/// Before it, the payment view opens.
		/// </summary>
		public void FirstCharge() {
			if (mPayPlanService.HasFinishFirstPayPlan()) {
				int missionItemID = mMissionService.GetMissionList(SGMissionType.FIRST_PAY_PLAN).Stream().GetFirst().Value.ItemID;
				mMissionService.ReceiveAward(missionItemID);
			} else {
				ViewFacade.OpenPayPlan();
			}
		}
		
		/// <summary>
		/// Below the VIP limit, the player sees the same text as the invest header. Otherwise a
		/// SYCEE cost confirmation runs the purchase, and OnGiftBagChanged redraws the bag.
		/// </summary>
		public void BuyInvest() {
			if (mVipService.VipLevel < InvestGiftBagModel.BuyVIPLimitLevel) {
				ViewFacade.OpenPrompt("ACTIVITY_INVEST_PLAN_VIP_DESC".GetLan().Formatx(InvestGiftBagModel.BuyVIPLimitLevel));
			} else {
				ViewFacade.OpenResCostPopUp(ResourcesType.SYCEE, InvestGiftBagModel.BuyCostNum, () => {
					mActivityService.BuyGift(GiftType.GROW_GIFT);
				});
			}
		}

		/// <summary>
		/// Gift rows claim through the activity service and mission gift rows through the mission
		/// service. A row that is neither does nothing.
		/// </summary>
		public void GainGift(ActivityGiftItemViewData vd) {
			if (vd.IsGift) {
				mActivityService.GainGift((int)vd.ItemID);
			} else if (vd.IsMissionGift) {
				mMissionService.ReceiveAward((int)vd.ItemID);
			}
		}

		public void GoLimitTime(int itemID) {
			LimitTimeActivityModel model = mItemService.GetItemModel<LimitTimeActivityModel>(itemID);
			// The check runs only if the model defines an ASSISTANT_MENU_OPEN plan. If it fails,
			// the first unmet demand's text is shown and the link is not followed.
			if (model.GetActionPlan(LocalAction.ASSISTANT_MENU_OPEN).IsNotNull()) {
				ActionResult actionResult = mItemService.TryToDoAction(LocalAction.ASSISTANT_MENU_OPEN, model);
				if (!actionResult.Satisfied) {
					ViewFacade.OpenPrompt(actionResult.DemandResults.Stream().Filter(i => !i.Satisfied).GetFirst().Value.GetNotSatisfyDemandDesc());
					return;
				}
			}
			mMissionService.DoLinkOperation(model.ParamsList);
			// A link whose first parameter is "WORLD" also closes this view.
			if (model.ParamsList.IsNotBlank() && model.ParamsList[0] == "WORLD") {
				CloseView();
			}
		}
		
		public void GainMeal() {
			// Uses the TAKE_MEAL model directly, not the selected tab, and claims the first row
			// that shows its effect.
			ActivityMealViewData mealVD = mViewData.GetViewData<ActivityMealViewData>(mActivityService.GetModel(SGActivityType.TAKE_MEAL));
			if (mealVD.MealList.DataList.Stream().MatchAny(meal => meal.ShowEffect)) {
				mMissionService.ReceiveAward((int)mealVD.MealList.DataList.Stream().Filter(meal => meal.ShowEffect).GetFirst().Value.MissionItemID);
			}
		}

		public void TurnRoulette() {
			ActivityRouletteViewData rouletteVD = mViewData.GetViewData<ActivityRouletteViewData>(mActivityService.GetModel(SGActivityType.ROULETTE));
			// A press while spinning stops the spin instead of starting another turn.
			if (rouletteVD.Turning) {
				rouletteVD.StopTurning.Trigger(true);
			}
			else {
				if (mActivityService.Roulette.CanTurn) {
					DoTurnRoulette().RunAsJob(
					);
				}
				else {
					ViewFacade.OpenPrompt("ACTIVITY_ROULETTE_ZERO_TIME_PROMPT".GetLan());
				}
			}
		}
		
		/// <summary>
		/// Turning is set before the request, so a second press during the request goes to the stop
		/// branch of TurnRoulette. The turn is sent as free whenever free turns remain.
		/// </summary>
		private IEnumerator<Yieldable> DoTurnRoulette() {
			ActivityRouletteViewData rouletteVD = mViewData.GetViewData<ActivityRouletteViewData>(mActivityService.GetModel(SGActivityType.ROULETTE));
			rouletteVD.Turning.Value = true;
			ServerResult result = mRouletteRS.Turn(((mActivityService.Roulette.FreeTimes > 0) ? RouletteTurnType.FREE : RouletteTurnType.NORMAL).ToInt());
			yield return result;
			// The response may arrive after the view is disposed; in that case nothing is written.
			if (!mViewData.Disposed) {
				if (result.Succeed) {
					RouletteTurnResultDTO dto = result.Response.GetBody<RouletteTurnResultDTO>();
					mActivityService.HandleRouletteDTO(dto.roulette);
					Award award = mItemService.CreateAwardList(dto.awardList).Stream().GetFirst().Value;
					RouletteModel model = mItemService.GetItemModel<RouletteModel>(SGItemType.ROULETTE.ToInt());
					// Finds the wheel slot whose configured award matches the won award by item ID
					// or by alias.
					int index = model.Awards.SearchIndex(i => {
						return award.ItemID == i.ItemID || award.Alias == i.Alias;
					});
					rouletteVD.ShowAwardVD.Update(award, index);
					rouletteVD.ShowAwardVD.AwardNum.Value = model.Awards.Count;
					// Turning stays true after a successful spin until CloseRouletteAward clears
					// it. Only a failed request clears it here.
					rouletteVD.ShowTurning.Trigger(true);
				}
				else {
					rouletteVD.Turning.Value = false;
				}
			}
		}

		/// <summary>
		/// Hides the award popup, allows turning again, resets the rotation to 0 and redraws the
		/// counts.
		/// </summary>
		public void CloseRouletteAward() {
			ActivityRouletteViewData rouletteVD = mViewData.GetViewData<ActivityRouletteViewData>(mActivityService.GetModel(SGActivityType.ROULETTE));
			rouletteVD.ShowAwardVD.Show.Value = false;
			rouletteVD.Turning.Value = false;
			rouletteVD.ResetRotate.Trigger(0);
			UpdateRouletteVD();
		}

		public void BuyVIPGift(ActivityVIPGiftItemViewData vd) {
			mVipService.BuyGift((int)vd.ItemID);
		}

		public void BuyLimitBuyGoods(ActivityLimitBuyGoodsViewData vd) {
			// The confirmation uses the row's displayed new price and buys one unit when accepted.
			ViewFacade.OpenResCostPopUp(ResourcesType.SYCEE, vd.NewPrice, () => {
				mShopService.BuyShopGoods(ShopType.TIME_LIMIT_DISCOUNT, vd.ID, 1);
			});
		}


		public void ShowPopRank() {
			ActivityModel model = SelectModel;
			if (model.IsPeriodRank) {
				ViewFacade.OpenActivityPopRank(model.RankType);
			}
		}
		
		public void GainPeriodRankReward() {
			ActivityModel model = SelectModel;
			if (model.IsPeriodRank) {
				mRankService.GainActivityRankReward(model.PeriodActivityID, model.RankType);
			}
		}
		
		/// <summary>
		/// Hands the selected capital mark to the capital view.
		/// </summary>
		public void OpenCapital (CapitalMark mark) {
			ViewFacade.OpenCapital(mark);
		}
		
		/// <summary>
		/// Ignored while a turn is running. Turning is set before the request and cleared on
		/// failure.
		/// </summary>
		public void TurnSoldierDial(SoldierDialTurnType type) {
			if (this.SelectModel.SoldierDial) {
				ActivityModel model = this.SelectModel;
				ActivitySoldierDialViewData vd = mViewData.GetSoldierDialVD(model);
				if (vd.Turning == false) {
					vd.Turning.Value = true;
					mSoldierDialRS.Turn(type.ToInt()).SetCallback(result => {
						if (result.Succeed) {
							mActivityService.HandleSoldierDialResultDTO(result.Response.GetBody<SoldierDialResultDTO>());
							// If the player left the dial tab meanwhile, Turning stays set until
							// UpdateVD clears it on return.
							if (this.SelectModel.SoldierDial) {
								// A ten-turn skips the wheel animation and opens the reward view
								// at once.
								if (type == SoldierDialTurnType.TEN_TURN) {
									ViewFacade.OpenSoldierDialReward();
									vd.Turning.Value = false;
								}
								else {
									ShowSoldierDialTurm().RunAsJob();
								}
							}
						} else {
							vd.Turning.Value = false;
						}
					});
				}
			}
		}
		
		/// <summary>
		/// Reads the first entry of the dial's ItemList. Each wheel i is set to (grid − 1) divided
		/// by the configured icon count: grid 3 with 8 icons gives 0.25.
		/// </summary>
		private IEnumerator<Yieldable> ShowSoldierDialTurm() {
			if (this.SelectModel.SoldierDial) {
				ActivityModel model = this.SelectModel;
				ActivitySoldierDialViewData vd = mViewData.GetSoldierDialVD(model);
				SoldierDialItem result = mActivityService.SoldierDial.ItemList[0];
				vd.TurnItemVDList.ForEach((itemVD, i) => {
					itemVD.PosRate.Value = (result.GridList[i] - 1) / (float)Local.Ins["ACTIVITY_SOLDIER_DIAL_ICON_NUM"];
					itemVD.ShowAward.Value = false;
					itemVD.ShowAnime.Trigger(true);
				});
				// Waits until every wheel has ShowAward set before opening the reward view.
				yield return Jobs.Wait(() => {
					return vd.TurnItemVDList.DataList.Stream().MatchAll(i => i.ShowAward.Value);
				});
				// The reward view opens only if the dial tab is still selected, but Turning is
				// cleared either way.
				if (this.SelectModel.SoldierDial) {
					ViewFacade.OpenSoldierDialReward();
				}
				vd.Turning.Value = false;
			}
		}
		
		public void DoTestTurnRoulette() {
			// Shows the first configured roulette award with fixed slot values and triggers the
			// spin display, with no server request.
			Award award = mItemService.CreateAwardList(mItemService.GetItemModel<RouletteModel>(SGItemType.ROULETTE.ToInt()).Awards).Stream().GetFirst().Value;
			ActivityRouletteViewData rouletteVD = mViewData.GetViewData<ActivityRouletteViewData>(mActivityService.GetModel(SGActivityType.ROULETTE));
			rouletteVD.ShowAwardVD.AwardNum.Value = 12;
			rouletteVD.ShowAwardVD.Update(award, 10);
			rouletteVD.ShowTurning.Trigger(true);
		}
		
		public override void OnViewEntered(object[] args) {
			base.OnViewEntered(args);
			// args[0] must hold an SGActivityType. Selecting the tab also runs its first refresh.
			seleteTypeArgs = (SGActivityType)args[0];
			InitSelectTab();
		}
		
		public override void OnViewActivated() {
			base.OnViewActivated();
			// Both loops are stored so that deactivation can cancel them.
			jobList.Add(CheckOpen().RunAsJob());
			jobList.Add(CountDownTime().RunAsJob());
			mActivityEG.OnGiftBagChanged.AddHandler(OnGiftBagChanged);
			mActivityEG.OnSwitchChanged.AddHandler(OnSwitchChanged);
			mResEG.onResourcesChanged.AddHandler(OnResChange);
			mRankEG.OnRankChange.AddHandler(OnRankChange);
			// OnRankChange handles both rank events, and onShopChanged handles both shop events.
			mRankEG.OnActivityRankChange.AddHandler(OnRankChange);
			mVipEG.onVipChanged.AddHandler(OnVipChanged);
			mMissionEG.onMissionChanged.AddHandler(OnMissionChanged);
			mMissionEG.onMissionPackChanged.AddHandler(OnMissionPackChanged);
			mShopEG.onShopChanged.AddHandler(onShopChanged);
			mShopEG.onShopGoodsBuyed.AddHandler(onShopChanged);
			mWorldEG.onGetCapitalOccupyInfoSucc.AddHandler(onGetCapitalOccupyInfoSucc);
			// Roulette data is requested only when a roulette tab exists.
			if (mViewData.TypeIndexMap.ContainsKey(SGActivityType.ROULETTE)) {
				mActivityService.GetRoulette();
			}
			UpdateVD();
		}
		
		public override void OnViewDeactivate() {
			base.OnViewDeactivate();
			// Only the two timer jobs are cancelled here; the list is then emptied.
			jobList.Stream().ForEach(job => {
				if (job.IsNotNull()) {
					job.Cancel();
					job = null;
				}
			});
			jobList.Clear();
			// Each removal matches one AddHandler in OnViewActivated.
			mActivityEG.OnGiftBagChanged.RemoveHandler(OnGiftBagChanged);
			mActivityEG.OnSwitchChanged.RemoveHandler(OnSwitchChanged);
			mResEG.onResourcesChanged.RemoveHandler(OnResChange);
			mRankEG.OnRankChange.RemoveHandler(OnRankChange);
			mRankEG.OnActivityRankChange.RemoveHandler(OnRankChange);
			mVipEG.onVipChanged.RemoveHandler(OnVipChanged);
			mMissionEG.onMissionChanged.RemoveHandler(OnMissionChanged);
			mMissionEG.onMissionPackChanged.RemoveHandler(OnMissionPackChanged);
			mShopEG.onShopChanged.RemoveHandler(onShopChanged);
			mShopEG.onShopGoodsBuyed.RemoveHandler(onShopChanged);
			mWorldEG.onGetCapitalOccupyInfoSucc.RemoveHandler(onGetCapitalOccupyInfoSucc);
		}

		void onGetCapitalOccupyInfoSucc() {
			UpdateCapitalOccupyVD();
		}
			
		void OnSwitchChanged() {
			if (this.SelectModel.Type == SGActivityType.TIME_DISCOUNT) {
				UpdateLimitTimeVD();
			}
		}
		
		void OnVipChanged() {
			if (this.SelectModel.Type == SGActivityType.VIP) {
				UpdateVIPVD();
			}
		}

		/// <summary>
		/// Each updater returns without work unless the selected tab is its own type, so only the
		/// visible section is redrawn.
		/// </summary>
		void OnResChange() {
			UpdateMealVD();
			UpdateRouletteVD();
			UpdateSoldierDialVD();
		}
		
		/// <summary>
		/// The gift type is not used, because UpdateGiftBag itself checks that the selected model
		/// is a gift.
		/// </summary>
		void OnGiftBagChanged(Service service, GiftType type) {
			UpdateGiftBag();
		}

		/// <summary>
		/// The legion updaters check the selected type themselves. A selected period rank is
		/// redrawn on any rank change.
		/// </summary>
		void OnRankChange(Service source, SGRankType type) {
			if (type == SGRankType.LEGION_RANK) {
				UpdateLegionRankVD();
			}
			else if (type == SGRankType.LEGION_POWER_RANK) {
				UpdateLegionPowerRankVD();
			}
			if (this.SelectModel.IsPeriodRank) {
				UpdatePeriodRankVD();
			}
		}

		void OnMissionChanged(MissionPack pack, Mission mission) {
			ActivityModel model = this.SelectModel;
			// Redraws only when the changed mission belongs to the selected mission-gift tab's
			// mission type.
			if (model.IsMissionGift && model.MissionType == mission.Model.MissionType) {
				UpdateMissionGiftBag();
			}
		}
		
		/// <summary>
		/// Redraws the capital occupy section, which lists missions fetched by
		/// RequestCapitalOccupy.
		/// </summary>
		void OnMissionPackChanged() {
			UpdateCapitalOccupyVD();
		}
		
		void onShopChanged() {
			if (this.SelectModel.Type == SGActivityType.TIME_LIMIT_DISCOUNT) {
				UpdateLimitBuyVD();
			}
		}
	}
	
}
