/*
 * Holds the row view data, the presenter, the view and the window view data for the pay-plan
 * window. PayPlanView loads the prefab, binds PayPlanPanel to the injected PayPlanViewData, and
 * sends button clicks to PayPlanPresenter by element name. The presenter fills that same view data
 * from the VIP, pay-plan, mission and item services in UpdateInfo. It runs UpdateInfo again on
 * pay-plan and VIP change events, and it changes only some parts of the data on resource and
 * mission-award events. These handlers exist only between view activation and deactivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPayPlan.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace  Assets.Src.SG.M.MPayPlan.View
{

    /// <summary>
    /// Observable state for one plan row. UpdatePayPlan fills it from a PayPlan, and the presenter
    /// then sets the button flags and fires the tween signal.
    /// </summary>
    class PayPlanItemViewData : ViewData
    {

        public PayPlanItemViewData() { 
        }

        protected override void Init()
        {
            ItemID = NewVal(0);
            IconName = NewVal(string.Empty);
            PayPlanBtnText = NewVal(string.Empty);
            // These two texts come from language keys when the row data is created. Nothing here
            // sets them again.
            RewardBtnText = NewVal(CommonExtensions.GetLan("PAY_PLAN_REWARD_BTN_TEXT"));
            HasRewardBtnText = NewVal(CommonExtensions.GetLan("PAY_PLAN_HAS_REWARD_BTN_TEXT"));
            ShowRewardBtn = NewVal(false);
            ShowHasRewardedBtn = NewVal(false);
            ShowPayPlanBtn = NewVal(false);
            PlanType = NewVal(Server.Enum.PayPlanType.NONE);
            RecommendImgName = NewVal(string.Empty);
            ExtraDescImgName = NewVal(string.Empty);
            ShowRecommendImg = NewVal(false);
            ShowExtraDescImg = NewVal(false);
            PayPlanName = NewVal(string.Empty);
            ExtraDesc = NewVal(string.Empty);
            ShowExtraDesc = NewVal(false);
            // This is a signal, not a value. PayPlanItem acts on each trigger: true starts the
            // pulse and false stops it.
            ShowTween = NewSignal<bool>();
            ShowGiveImg = NewVal(false);
        }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> PayPlanBtnText { get; private set; }

        public ObsVal<string> RewardBtnText { get; private set; }

        public ObsVal<string> HasRewardBtnText { get; private set; }

        public ObsVal<bool> ShowRewardBtn { get; private set; }

        public ObsVal<bool> ShowPayPlanBtn { get; private set; }

        public ObsVal<bool> ShowHasRewardedBtn { get; private set; }

        public ObsVal<Server.Enum.PayPlanType> PlanType { get; private set; }

        public ObsVal<string> RecommendImgName { get; private set; }

        public ObsVal<string> ExtraDescImgName { get; private set; }

        public ObsVal<bool> ShowRecommendImg { get; private set; }

        public ObsVal<bool> ShowExtraDescImg { get; private set; }

        public ObsVal<string> PayPlanName { get; private set; }

        public ObsVal<string> ExtraDesc { get; private set; }

        public ObsVal<bool> ShowExtraDesc { get; private set; }

        public ObsSignal<bool> ShowTween { get; private set; }

        public ObsVal<bool> ShowGiveImg { get; private set; }

        public void UpdatePayPlan(PayPlan plan)
        {
            ItemID.Value = plan.ItemID;
            PlanType.Value = plan.Model.PayPlanType;
            // The icon sprite name is the item ID as text. For example, item 1001 uses the sprite
            // name "1001".
            IconName.Value = plan.ItemID.ToString();
            PayPlanBtnText.Value = plan.Model.RechargeBtnDesc;
            RecommendImgName.Value = plan.Model.RecommendImgName;
            ShowRecommendImg.Value = plan.Model.HasRecommendImg();
            PayPlanName.Value = plan.Model.Name;
            // Before the plan is bought, the first-purchase image and text are always shown. After
            // purchase, they are shown only when the model reports an extra description.
            if (!plan.HasBuy())
            {
                ShowExtraDescImg.Value = true;
                ShowExtraDesc.Value = true;
                ExtraDescImgName.Value = plan.Model.FirPayPlanExtImgName;
                ExtraDesc.Value = plan.Model.FirPayPlanExtDesc;
            }
            else 
            {
                ShowExtraDescImg.Value = plan.Model.HasExtraDesc();
                ShowExtraDesc.Value = plan.Model.HasExtraDesc();
                ExtraDescImgName.Value = plan.Model.ExtraDescImgName;
                ExtraDesc.Value = plan.Model.ExtraDesc;
            }

            // Card plans replace ExtraDesc once more. If the card has effect time left, ExtraDesc
            // is the card text with RemainEffectDay as its only format argument; 12 days left puts
            // 12 into the text. If not, it is the first-purchase text, even for a card that was
            // bought.
            if (plan.Model.PayPlanType == Server.Enum.PayPlanType.CARD)
            {
                if (plan.HasEffectTime())
                {
                    ExtraDesc.Value = plan.Model.ExtraDesc.Formatx(new object[] { plan.RemainEffectDay });
                }
                else 
                {
                    ExtraDesc.Value = plan.Model.FirPayPlanExtDesc;
                }
            }

            ShowGiveImg.Value = plan.Model.ShowGiveImg;
        }
    }

    /// <summary>
    /// Turns service state into PayPlanViewData. UpdateInfo is the full refresh, and the event
    /// handlers either call it or update single parts of the data.
    /// </summary>
    class PayPlanPresenter : Presenter
    {
        [Inject]
        private PayPlanViewData mViewData;
        [Inject]
        private MVip.VipService mVipService;
        [Inject]
        private PayPlanService mPayPlanService;
        [Inject]
        private MMission.MissionService mMissionService;
        [Inject]
        private ItemService mItemService;
        [Inject]
        private MPackages.PackagesService mPackagesService;
        [Inject]
        private MResources.ResourcesEventGroup mREG;
        [Inject]
        private MMission.MissionEventGroup mMEG;
        [Inject]
        private MVip.VipEventGroup mVEG;
        [Inject]
        private PayPlanEventGroup mPPEG;

        public override void OnViewLoaded(object[] args)
        {
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            var vip = mVipService.Vip;
            mViewData.VipLv.Value = "vip" + vip.VipLevel.ToString();
            // Float division gives the bar ratio. For example, Exp 300 of MaxExp 500 gives 0.6 and
            // the label "300/500".
            mViewData.pBarViewData.Update((float)vip.Exp / (float)vip.MaxExp, vip.Exp + "/" + vip.MaxExp);

            if (vip.VipLevel == mVipService.TopLevel)
            {
                mViewData.VipPrivilegetText.Value = CommonExtensions.GetLan("VIP_TOP_LEVEL_INFO");
            }
            else 
            {
                // The format arguments are the exp still needed, then the next level twice. At
                // level 3 with 300/500, they are 200, 4 and 4.
                mViewData.VipPrivilegetText.Value = CommonExtensions.GetLan("VIP_PRIVILEGE_DESC").Formatx(new object[] { vip.MaxExp - vip.Exp, vip.VipLevel + 1, vip.VipLevel + 1 });
            }

            // The first-recharge block is shown until its reward has been collected. The list gets
            // 640 height with the block and 980 without it.
            mViewData.ShowFirstRecharge.Value = !mPayPlanService.HasRewardedFirstPayPlan();
            mViewData.PreferredHeight.Value = 640;
            // The ObsVal<bool> is used directly as a condition here, so it converts to its bool
            // value.
            if (!mViewData.ShowFirstRecharge)
            {
                mViewData.PreferredHeight.Value = 980;
            }

            MMission.Domain.Mission firstRechargeMission;
            if (mMissionService.GetFirstMission(Server.Enum.SGMissionType.FIRST_PAY_PLAN, out firstRechargeMission))
            {
                // The awards of the first FIRST_PAY_PLAN mission are turned into Award objects by
                // the item service. If there is no such mission, the earlier awards stay as they
                // were.
                var awards = firstRechargeMission.Model.Awards.Stream().Map(i => mItemService.CreateAward(i)).ToList();
                mViewData.FirstCharge.UpdateAwards(awards);
            }
            // UpdatePayPlan is the callback that fills each row's view data from its PayPlan.
            mViewData.UpdatePayPlanList(mPayPlanService.GetPayPlanList(), UpdatePayPlan);
        }

        public override void OnViewActivated()
        {
            // The handlers are added on activation. OnViewDeactivate removes the same four, so an
            // inactive view gets no refreshes.
            mREG.onResourcesChanged.AddHandler(OnResourcesChanged);
            mMEG.onMissionReceiveAwardSucc.AddHandler(OnReceiveAwardSucc);
            mVEG.onVipChanged.AddHandler(OnVipChanged);
            mPPEG.onPayPlanChanged.AddHandler(OnPayPlanChanged);
        }
        
        public override void OnViewDeactivate()
        {
            mREG.onResourcesChanged.RemoveHandler(OnResourcesChanged);
            mMEG.onMissionReceiveAwardSucc.RemoveHandler(OnReceiveAwardSucc);
            mVEG.onVipChanged.RemoveHandler(OnVipChanged);
            mPPEG.onPayPlanChanged.RemoveHandler(OnPayPlanChanged);
        }

        private void OnPayPlanChanged()
        {
            UpdateInfo();
        }

        private void OnVipChanged()
        {
            UpdateInfo();
        }

        private void OnResourcesChanged(Resource res)
        {
            // Only the two card reward-count resource types lead to work. Then only the CARD rows
            // are rebuilt, each from the service's current plan for its ItemID; this avoids a full
            // UpdateInfo.
            if (res.Model.Type.IsIn(Server.Enum.ResourcesType.MONTH_CARD_REW_TIMES,Server.Enum.ResourcesType.PERM_CARD_REW_TIMES))
            {
                mViewData.RechargePlanList.DataList.Stream().Filter(i => i.PlanType.Value == Server.Enum.PayPlanType.CARD).ForEach(i =>
                {
                    UpdatePayPlan(i, mPayPlanService.GetPayPlan(i.ItemID));
                });
            }
        }

        private void OnReceiveAwardSucc(MMission.MissionService ms, int itemID)
        {
            MMission.Domain.Mission mission;
            if (mMissionService.GetMission(itemID, out mission))
            {
                // When a FIRST_PAY_PLAN award is collected, the block is hidden and the list
                // height is set to 980. This is the state UpdateInfo would produce, reached
                // without a full refresh.
                if (mission.Model.MissionType == Server.Enum.SGMissionType.FIRST_PAY_PLAN)
                {
                    mViewData.ShowFirstRecharge.Value = false;
                    mViewData.PreferredHeight.Value = 980;
                }
            }
        }

        /// <summary>
        /// After the row is filled from the plan, only the pay button is shown. The tween gets true
        /// only while the first pay plan is unfinished and the model asks for the pulse, so after
        /// the first purchase every refreshed row stops pulsing.
        /// </summary>
        private void UpdatePayPlan(PayPlanItemViewData vd, PayPlan plan)
        {
            vd.UpdatePayPlan(plan);
            vd.ShowPayPlanBtn.Value = true;
            vd.ShowHasRewardedBtn.Value = false;
            vd.ShowRewardBtn.Value = false;

            vd.ShowTween.Trigger(!mPayPlanService.HasFinishFirstPayPlan() && plan.Model.ShowFirPayPlanTween);
        }
        /// <summary>
        /// Open the vip view.
        /// </summary>
        public void OpenVipView()
        {
            // This window is closed before the VIP view is opened.
            CloseView();
            ViewFacade.OpenVip();
        }

        /// <summary>
        /// Pay the specified itemID.
        /// </summary>
        /// <param name="itemID">Item I.</param>
        public void PayPlan(int itemID)
        {
            // The order is placed first, and only then is the common lock view opened.
            mPayPlanService.Order(itemID);
            ViewFacade.OpenCommonLock();
        }
        /// <summary>
        /// 请求首次充值奖励  ：首次充值奖励和任务条是一样的；
        /// </summary>
        public void GetFirstRechargeReward()
        {
            // The reward is asked for only after the first pay plan is finished. The request goes
            // through the first FIRST_PAY_PLAN mission's ItemID, and if no such mission exists
            // nothing happens.
            if (mPayPlanService.HasFinishFirstPayPlan())
            {
                MMission.Domain.Mission mission;
                if (mMissionService.GetFirstMission(Server.Enum.SGMissionType.FIRST_PAY_PLAN, out mission))
                {
                    mMissionService.ReceiveAward(mission.ItemID);
                }
            }
            else 
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("FIRST_UN_RECHARGE_TIP"));
            }
        }

        /// <summary>
        /// Gets the reward.
        /// </summary>
        /// <param name="payPlanID">Pay plan I.</param>
        public void GetReward(int payPlanID)
        {
            // 不做处理；
        }
		/// <summary>
		/// Soldiers open the barracks soldier info. Any other item opens the common tips with its
		/// count in the package, or with 0 when the package does not hold it.
		/// </summary>
		public void OpenCommonTips(Award award)
        {
            if (award.Model.ItemType == Server.Enum.SGItemType.SOLDIER)
            {
                ViewFacade.OpenBarracksSoldierInfo(award.ItemID);
            }
            else
            {
                long goodCnt = 0;
                if (mPackagesService.HasGoods((int)award.ItemID))
                {
                    goodCnt = mPackagesService.GetGoodsNum((int)award.ItemID);
                }
                ViewFacade.OpenCommonTips((int)award.ItemID, goodCnt);
            }
        }
    }

    /// <summary>
    /// Loads the pay-plan prefab, binds it to the view data it shares with the presenter, and sends
    /// clicks to the presenter by element name.
    /// </summary>
    class PayPlanView : BasicPanelView<PayPlanPresenter>
    {
        [Inject]
        private PayPlanViewData mViewData;

        protected override global::FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        GameObject mPayPlanPanel;

        protected override void DoContinuePanel()
        {
            // DoContinuePanel and DoPausePanel only show or hide the instance created in
            // DoLoadPanel, so they depend on the load having finished.
            mPayPlanPanel.SetActive(true);
        }

        protected override global::System.Collections.Generic.IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override global::System.Collections.Generic.IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override global::System.Collections.Generic.IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();
            // The prefab is loaded under Container through a ResGhost, and the instance is then
            // taken from the ghost.
            yield return ResService.LoadPrefab("payplan/prefab/payplanpanel", "PayPlanPanel", ghost, Container);
            mPayPlanPanel = ghost.AsPrefab();

            var com = mPayPlanPanel.GetComponent<PayPlanPanel>();
            // The panel is bound to the same PayPlanViewData that the presenter writes to, so the
            // presenter's changes reach the UI without further calls from the view.
            com.BindData(mViewData);

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OpenVipView();
            }).Filter(f => f.ElementName == "VipBtn");

            // The row buttons carry their PayPlanItemViewData, which PayPlanItem.BindData stores
            // on them. The clicked element's data therefore gives the plan's ItemID.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.PayPlan(catcher.GetData<PayPlanItemViewData>().ItemID);
            }).Filter(f => f.ElementName == "PayPlanBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.GetReward(catcher.GetData<PayPlanItemViewData>().ItemID);
            }).Filter(f => f.ElementName == "RewardBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.GetFirstRechargeReward();
            }).Filter(f => f.ElementName == "FirstPayPlanRewardBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // ItemGrid elements carry an ItemGridViewData whose Data is cast to Award. Any
                // other object there throws InvalidCastException.
                Presenter.OpenCommonTips((Award)catcher.GetData<ItemGridViewData>().Data);
            }).Filter(f => f.ElementName == "ItemGrid");
        }

        protected override void DoPausePanel()
        {
            mPayPlanPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }

    /// <summary>
    /// Window-level observable state that is shared by the presenter and PayPlanPanel.
    /// </summary>
    class PayPlanViewData : BasicPanelViewData
    {
        public PayPlanViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            // Title is not created here. It is set after base.Init, which comes first in this
            // method.
            Title.Value = CommonExtensions.GetLan("PAY_PLAN_TITLE");
            VipPrivilegetText = NewVal(string.Empty);
            VipBtnText = NewVal(CommonExtensions.GetLan("PAY_PLAN_VIP_BTN_TEXT"));
            pBarViewData = NewData<ProgressBarViewData>();
            RechargePlanList = NewData<ListViewData<PayPlanItemViewData>>();
            ShowFirstRecharge = NewVal(false);
            FirstCharge = NewData<FirstPayPlanViewData>();
            // Stays 0 until UpdateInfo sets it to 640 or 980.
            PreferredHeight = NewVal(0.0f);
            VipLv = NewVal(string.Empty);
        }

        public ObsVal<string> VipPrivilegetText { get; private set; }

        public ObsVal<string> VipBtnText { get; private set; }

        public ProgressBarViewData pBarViewData { get; private set; }

        public ListViewData<PayPlanItemViewData> RechargePlanList { get; private set; }

        public FirstPayPlanViewData FirstCharge { get; private set; }

        public ObsVal<bool> ShowFirstRecharge { get; private set; }

        public ObsVal<float> PreferredHeight { get; private set; }

        public ObsVal<string> VipLv { get; private set; }

        public void UpdatePayPlanList(IList<PayPlan> list, Action<PayPlanItemViewData, PayPlan> updateAction)
        {
            // Hands the service's plans and the presenter's per-row callback to the list data,
            // which refreshes its rows through RefreshDataListAsync.
            RechargePlanList.RefreshDataListAsync<PayPlan>(list, updateAction);
        }
    }
}
