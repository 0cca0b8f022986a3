/*
 * Loads the OS rank panel prefab, binds it to the injected OSRankViewData, and maps clicks on
 * named elements to OSRankPresenter calls. DoLoadPanel must finish before DoContinuePanel or
 * DoPausePanel can run, because it assigns the mPanel that they toggle. Each handler reads the
 * data attached to the clicked element and passes one value from it to the presenter.
 * GainRankAward and RewardOSA return work that is started with RunAsJob, so the click handler does
 * not wait for it to finish.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSRankView : BasicPanelView<OSRankPresenter>
    {
        [Inject]
        OSRankViewData mViewData;
        GameObject mPanel;

        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {

            get { return mViewData.Title; }
        }


        /// <summary>
        /// Continuing only reactivates the panel.
        /// </summary>
        protected override void DoContinuePanel()
        {
            
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();

            yield return ResService.LoadPrefab("osactivity/prefab/osrankpanel", "OSRankPanel", ghost, Container);

            // mPanel is set here, after the yield, so it is still null while the prefab is
            // loading.
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<OSRankPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // Each day element carries an OSRankDayItemVD, and only its RankDay is passed on.
                Presenter.SelectDay(catcher.GetData<OSRankDayItemVD>().RankDay);
            }).Filter((element) =>
            {
                return element.ElementName == "Day";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // RankTab and SpecialsTab both call ClickTab with the int stored on the element,
                // so that stored value alone tells the two tabs apart.
                Presenter.ClickTab(catcher.GetData<int>());
            }).Filter((element) =>
            {
                return element.ElementName == "RankTab";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.ClickTab(catcher.GetData<int>());
            }).Filter((element) =>
            {
                return element.ElementName == "SpecialsTab";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // The grid data's Data is cast with as, so any value that is not an Award reaches
                // OpenCommonTips as null.
                Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().Data as Award);
            }).Filter((catcher) =>
            {
                return catcher.ElementName == "ItemGrid";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                OSSpecialsItemVD vd = catcher.GetData<OSSpecialsItemVD>();
                // The item ID and the new price are both read from the specials item's observable
                // values at the moment of the click.
                Presenter.BuySpecials(vd.SpecialItemID.Value, vd.NewPrice.Value);
            }).Filter((catcher) =>
            {
                return catcher.ElementName == "BuyBtn";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                (Presenter.GainRankAward(catcher.GetData<OSRankItemVD>().AwardItemID.Value)).RunAsJob();
            }).Filter((catcher) =>
            {
                return catcher.ElementName == "RankRewardBtn";
            });

            // GoToBtn and RewardBtn carry the whole OSRankViewData and read its current Mission.
            // Mission starts as null in OSRankViewData.Init and keeps that value until something
            // sets it.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.OpenGoto(catcher.GetData<OSRankViewData>().Mission.Value);
            }).Filter((catcher) =>
            {
                return catcher.ElementName == "GoToBtn";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                (Presenter.RewardOSA(catcher.GetData<OSRankViewData>().Mission.Value.Model.ItemID)).RunAsJob();
            }).Filter((catcher) =>
            {
                return catcher.ElementName == "RewardBtn";
            });
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
