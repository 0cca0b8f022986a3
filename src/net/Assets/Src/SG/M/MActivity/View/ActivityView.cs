/*
 * Loads the activity panel prefab, fills the view data from the activity service's models and
 * wires UI events to presenter calls. In DoLoadPanel the order is: load the prefab, copy each
 * model's type-to-index pair and the model, build the tab bar in the presenter, then bind the
 * panel to the view data. Click handlers are picked by element name, and several pass the clicked
 * element's bound data to the presenter. Pause and continue toggle the panel object's active
 * state, while enter and exit run container appear and disappear.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.View.FirstCharge;
using Assets.Src.SG.M.MActivity.View.Gift;
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.M.MActivity.View.LimitTime;
using Assets.Src.SG.M.MActivity.View.Meal;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MActivity.View.Roulette;
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using Assets.Src.SG.M.MActivity.View.VIP;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MActivity.View.CapitalOccupy;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MActivity.View
{
    internal class ActivityView : BasicPanelView<ActivityPresenter>
    {
        #region Injection
        [Inject]
        private ActivityViewData mViewData;

        [Inject]
        private ItemService mItemService;

        [Inject]
        private ActivityService mActivityService;
        #endregion

        #region Properties
        /// <summary>
        /// The panel title is the Title observable held in the view data.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }
        #endregion

        #region Fields
        private GameObject mPanel;
        #endregion

        #region Methods
        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            var mGhost = NewResGhost();
            // Waits for the prefab to load; the ghost then gives the instance stored in mPanel,
            // which the pause and continue methods toggle.
            yield return ResService.LoadPrefab("activity/prefab/activitypanel", "ActivityPanel", mGhost, Container,
                true);
            mPanel = mGhost.AsPrefab();
            // Copies each model, in service order, into both TypeIndexMap and ModelList.
            mActivityService.ActivityViewModelList
                .Stream()
                .ForEach(
                    (model) => {
                        mViewData.TypeIndexMap.Add(model.Type, model.Index);
                        mViewData.ModelList.Add(model);
                    });
            // Runs after the models are copied and before the panel is bound to the view data.
            Presenter.InitTabbar();
            mPanel.GetComponent<ActivityPanel>().BindData(mViewData);
            UIEvent.onTabSelected.AddHandler(
                (element, index) => {
                    Presenter.SelectTab(index);
                });
            UIEvent.onClick.AddHandler(() => {
                Presenter.FirstCharge();
            }).Filter((element) => element.ElementName == "FirstChargeBtn");

            // Passes the clicked grid's bound AwardGridViewData to the presenter.
            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.ShowItem(
                    element.GetData<AwardGridViewData>());
            }).Filter((element) => element.ElementName == "AwardGrid");

            UIEvent.onClick.AddHandler((element, eventData) => {
                ViewFacade.OpenPayPlan();
            }).Filter((element) => element.ElementName == "ChargeBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.BuyInvest();
            }).Filter((element) => element.ElementName == "BuyGiftBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.GainGift(
                    element.GetData<ActivityGiftItemViewData>());
            }).Filter((element) => element.ElementName == "GainGiftBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.BuyLimitBuyGoods(
                    element.GetData<ActivityLimitBuyGoodsViewData>());
            }).Filter((element) => element.ElementName == "LimitBuyBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                // The item's ItemID is cast to int for the presenter call.
                Presenter.GoLimitTime((int)element.GetData<ActivityLimitTimeItemViewData>().ItemID);
            }).Filter((element) => element.ElementName == "GoLimitTimeBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.GainMeal();
            }).Filter((element) => element.ElementName == "GainMealBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.TurnRoulette();
            }).Filter((element) => element.ElementName == "TurnRouletteBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.CloseRouletteAward();
            }).Filter((element) => element.ElementName == "ConfirmAwardBtn");

            UIEvent.onClick.AddHandler((element, eventData) => {
                Presenter.BuyVIPGift(
                    element.GetData<ActivityVIPGiftItemViewData>());
            }).Filter((element) => element.ElementName == "BuyVIPGiftBtn");

            // No element filter is applied, so a scroll-to-end on any element asks the presenter
            // for more rows.
            UIEvent.onScrollToEnd.AddHandler((element, value) => {
                Presenter.ScrollToUpdateMore();
            });

            // These buttons use AddUIClickHandler, which takes the element name directly instead
            // of a Filter call.
            AddUIClickHandler("PopRankBtn", () => {
                Presenter.ShowPopRank();
            });

            AddUIClickHandler("PeriodRankGainBtn", () => {
                Presenter.GainPeriodRankReward();
            });

            AddUIClickHandler("OpenCapital",
                (element) => {
                    // The clicked element carries the CapitalMark to open.
                    Presenter.OpenCapital(element.GetData<CapitalMark>());
                });
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
        #endregion
    }
}
