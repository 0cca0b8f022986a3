/*
 * Battle result popup. DoPopLoad loads the result panel prefab into Container, binds it to the
 * injected view data and registers click handlers matched by UI element name; each handler closes
 * the popup, and most then ask the presenter to open another screen or a replay. DoEnter shows the
 * container and, while the automatic guide is on, starts a timer that closes the popup after one
 * second. Pause and continue hide and show the loaded panel.
 */
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.View
{
    class BattleResultView : BasicPopView<BattleResultPresenter>
    {
                
        [Inject(false)]
        private BattleResultViewData mBattleResultViewData;
        private GameObject mBattleResultPanel;

        /// <summary>
        /// Turns off the base popup's click-to-close option, so the popup closes only through the
        /// handlers registered in DoPopLoad or the auto-guide timer.
        /// </summary>
        protected override bool ClickToClose
        {
            get
            {
                return false;
            }
        }

        protected override void DoPopContinue()
        {
            mBattleResultPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {            
            yield return Container.Appear(AppearType.NONE);

            if (GuideService.AutoGuide)
            {
                // Started as a separate job and not yielded, so DoEnter finishes right away while
                // the one-second close timer runs on its own.
                CloseByAutoGuide().RunAsJob();
            }
        }

        private IEnumerator<Yieldable> CloseByAutoGuide()
        {
            yield return Jobs.WaitSecond(1);

            Close();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost battleResultGhost = NewResGhost();

            yield return ResService.LoadPrefab("battle/prefab/battleresultpanel", "BattleResultPanel", battleResultGhost, Container, true);

            // Kept so DoPopPause and DoPopContinue can toggle the panel later.
            mBattleResultPanel = battleResultGhost.AsPrefab();

            BattleResultPanel resultPanel = mBattleResultPanel.GetComponent<BattleResultPanel>();

            resultPanel.BindData(mBattleResultViewData);

            // Close is called before the presenter call in every handler, so the popup is already
            // leaving when the next screen is requested.
            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.OpenPlayerInfo();
            }).Filter(catcher => catcher.ElementName == "PlayerInfoBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.OpenAcademe();
            }).Filter(catcher => catcher.ElementName == "AcademeBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.OpenBarracks();
            }).Filter(catcher => catcher.ElementName == "BarrackBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.OpenTroop();
            }).Filter(catcher => catcher.ElementName == "TroopBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.OpenEquip();
            }).Filter(catcher => catcher.ElementName == "EquipBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
                Presenter.Replay();
            }).Filter(catcher => catcher.ElementName == "ReplayBtn");

            // Clicking the panel element itself closes the popup without opening anything else.
            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CommonResultPanel");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");
        }

        protected override void DoPopPause()
        {
            mBattleResultPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
             
        }

    }
}
