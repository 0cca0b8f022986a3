/*
 * Hosts the treasure panel. It loads the prefab, binds it to the shared TreasureViewData and
 * routes tab and button events by element name to TreasurePresenter. Entering and exiting animate
 * the container, while pausing and continuing toggle the loaded panel object.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.IOC;
using FF.Pool;
using FF.Event.Observable;
using FF.Event;
using FF.Worker;
using FF.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using SLua;
using Object = System.Object;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using System;
using Assets.Src.SG.M.MPlayer;

namespace Assets.Src.SG.M.MTreasure.View
{
    internal class TreasureView : BasicPanelView<TreasurePresenter>
    {
        [Inject]
        TreasureViewData mViewData;
        [Inject]
        PlayerService mPlayerService;

        GameObject mPanel;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(Object[] args)
        {
            var mGhost = NewResGhost();
            // Loading must complete before the panel object can be taken from the ghost and bound.
            yield return ResService.LoadPrefab("treasure/prefab/treasurepanel", "TreasurePanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<TreasurePanel>().BindData(mViewData);
            // The first load argument is taken as the starting tab index, so callers must pass an
            // int.
            Presenter.SelectTab((int)args[0]);
            UIEvent.onTabWillSelect.AddHandler((catcher, index) =>
            {
                // Only tab 1, the high hunt, is level-gated. Below the configured level a prompt
                // is shown and the tab is marked unselectable before selection proceeds.
                if (index == 1)
                {
                    if (mPlayerService.Player.Level < (int) Local.Ins["TREASURE_VIEW_HIGH_TAB_OPEN_LEVEL"])
                    {
                        ViewFacade.OpenPrompt(("COMMON_OPEN_LEVEL_PROMPT").GetLan().Formatx((int)Local.Ins["TREASURE_VIEW_HIGH_TAB_OPEN_LEVEL"]));
                    }
                    mViewData.Tabbar.TabList[index].CanSelect.Value = mPlayerService.Player.Level >= (int) Local.Ins["TREASURE_VIEW_HIGH_TAB_OPEN_LEVEL"];
                }
                
            });
            UIEvent.onTabSelected.AddHandler((catcher, index) =>
            {                
                Presenter.SelectTab(index);
            });
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OnOneTimeBtn();
                }).Filter(catcher => catcher.ElementName == "BuyTimeBtn");
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OnFreeBtn();
                }).Filter(catcher => catcher.ElementName == "FreeBtn");
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OnNineTimeBtn();
                }).Filter(catcher => catcher.ElementName == "NineTimeBtn");
            // Box clicks carry their TreasureBoxViewData on the catcher, which the presenter uses
            // for the box index.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.OnTreasureBoxBtn((TreasureBoxViewData) catcher.Data);
            }).Filter(catcher => catcher.ElementName == "TreasureBox");

            // Both confirm buttons run the same reset in the presenter.
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OnConfirmAward();
            }).Filter(catcher => catcher.ElementName == "ConfirmAwardBtn");
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OnConfirmAward();
            }).Filter(catcher => catcher.ElementName == "NineTimeConfirmAwardBtn");
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(Object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            // Pause only deactivates the panel, so its state remains for DoContinuePanel to show
            // again.
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
            
        }
    }
}
