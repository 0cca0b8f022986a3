/*
 * Loads the period activity panel prefab, copies every period activity model from the activity
 * service into the injected view data, and routes UI events to presenter calls. DoLoadPanel has to
 * run first because it assigns mPanel, and DoContinuePanel and DoPausePanel later show and hide
 * that object. The view data is filled before Presenter.InitTabbar runs and before the panel
 * component binds to it. Click handlers are told apart by the name of the element that raised the
 * event. Most of them pass the data attached to that element on to the presenter, and a few named
 * buttons go through AddUIClickHandler instead.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using FF.Worker;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.SG.M.MActivity.View.Gift;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.M.MActivity.View.LimitTime;
using Assets.Src.SG.M.MActivity.View.VIP;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MActivity.View
{
    class ActivityPeriodView : BasicPanelView<ActivityPresenter>
    {
        /// <summary>
        /// This view fills the injected view data's TypeIndexMap and ModelList, binds the panel to
        /// it, and reads its Title for the panel title.
        /// </summary>
        [Inject]
        ActivityViewData mViewData;

        [Inject]
        ItemService mItemService;

        [Inject]
        ActivityService mActivityService;

        /// <summary>
        /// The root of the loaded prefab. It stays null until DoLoadPanel assigns it, and
        /// DoContinuePanel and DoPausePanel both call SetActive on it.
        /// </summary>
        GameObject mPanel;
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get {
                return mViewData.Title;
            }
        }


        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            // The new ResGhost receives the loaded prefab, and AsPrefab reads it back after the
            // yield resumes.
            ResGhost mGhost = NewResGhost();

            // Yielding suspends this load step until the prefab with the given bundle path and
            // name has been loaded under Container.
            yield return ResService.LoadPrefab(
                "activity/prefab/activityperiodpanel",
                "ActivityPeriodPanel",
                mGhost,
                Container
                );

            mPanel = mGhost.AsPrefab();

            // Each model adds one entry mapping its Type to its Index and is appended to
            // ModelList, so the list keeps the order of the service's stream. This class only adds
            // entries here and never clears them.
            mActivityService.PeriodActivityModelList.Stream()
                .ForEach(
                (model) =>
                {
                    mViewData.TypeIndexMap.Add(model.Type, model.Index);
                    mViewData.ModelList.Add(model);
                }
                );
            Presenter.InitTabbar();

            mPanel.GetComponent<ActivityPanel>().BindData(mViewData);


            // Tab selection passes on only the index; the element is ignored.
            UIEvent.onTabSelected.AddHandler((element, index) =>
            {
                Presenter.SelectTab(index);
            });

            // Each onClick handler below gets a Filter, so it runs only when the clicked element
            // has the matching ElementName.
            UIEvent.onClick.AddHandler(
                delegate
                {
                    Presenter.FirstCharge();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "FirstChargeBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    // The AwardGrid element carries an AwardGridViewData, which is handed to the
                    // presenter unchanged.
                    Presenter.ShowItem(element.GetData<AwardGridViewData>());
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "AwardGrid";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    ViewFacade.OpenPayPlan();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "ChargeBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.BuyInvest();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "BuyGiftBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    // The gift button's own item data picks which gift is claimed, so each row's
                    // button needs its ActivityGiftItemViewData attached.
                    Presenter.GainGift(element.GetData<ActivityGiftItemViewData>());
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "GainGiftBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.BuyLimitBuyGoods(element.GetData<ActivityLimitBuyGoodsViewData>());
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "LimitBuyBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    // The ItemID of the limit-time item is cast to int before it reaches the
                    // presenter.
                    Presenter.GoLimitTime((int)element.GetData<ActivityLimitTimeItemViewData>().ItemID);
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "GoLimitTimeBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.GainMeal();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "GainMealBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.TurnRoulette();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "TurnRouletteBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.CloseRouletteAward();
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "ConfirmAwardBtn";
                });

            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    Presenter.BuyVIPGift(element.GetData<ActivityVIPGiftItemViewData>());
                }
                ).Filter((element) =>
                {
                    return element.ElementName == "BuyVIPGiftBtn";
                });

            // This handler has no Filter, so any element that raises onScrollToEnd calls
            // ScrollToUpdateMore.
            UIEvent.onScrollToEnd.AddHandler(
                (element, value) =>
                {
                    Presenter.ScrollToUpdateMore();
                }
                );

            // From here on, buttons are matched by the element name given to AddUIClickHandler
            // rather than by an explicit Filter.
            AddUIClickHandler(
                "PopRankBtn",
                () =>
                {
                    Presenter.ShowPopRank();
                }
                );

            AddUIClickHandler(
                "PeriodRankGainBtn",
                () =>
                {
                    Presenter.GainPeriodRankReward();
                }
                );

            // The three soldier-dial buttons share one presenter call and differ only in the
            // SoldierDialTurnType they pass: TEN_TURN, NORMAL_TURN or FREE_TURN.
            AddUIClickHandler(
                "SoldierDialMultiTimeBtn",
                () =>
                {
                    Presenter.TurnSoldierDial(
                        SoldierDialTurnType.TEN_TURN
                        );
                }
                );

            AddUIClickHandler(
                "SoldierDialOneTimeBtn",
                () =>
                {
                    Presenter.TurnSoldierDial(
                        SoldierDialTurnType.NORMAL_TURN
                        );
                }
                );

            AddUIClickHandler(
                "SoldierDialFreeBtn",
                () =>
                {
                    Presenter.TurnSoldierDial(
                        SoldierDialTurnType.FREE_TURN
                        );
                }
                );

            AddUIClickHandler(
                "SoldierDialInfoBtn",
                () =>
                {
                    // The description text is looked up by its localisation key through GetLan
                    // when the button is clicked.
                    ViewFacade.OpenDesc("ACTIVITY_SOLDIER_DIAL_INFO_DESC".GetLan());
                }
                );
        }

        /// <summary>
        /// Resuming only reactivates mPanel; nothing is reloaded or bound again.
        /// </summary>
        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        /// <summary>
        /// Entering and exiting animate Container rather than mPanel, and entering uses
        /// AppearType.NONE.
        /// </summary>
        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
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

        /// <summary>
        /// Unloading takes no extra steps in this class.
        /// </summary>
        protected override void DoUnloadPanel()
        {

        }
    }
}
