/*
 * Shows the prestige panel inside a BasicPanelView. DoLoadPanel loads the prefab under Container,
 * binds the injected PlayerPrestigeViewData to the PlayerPrestigePanel component and routes clicks
 * on elements named GainPrestigeBtn to PlayerPrestigePresenter.GainPrestige. Pause and continue
 * only toggle the loaded panel, so they rely on DoLoadPanel having assigned mPanel.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPlayer.Domain.Prestige;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View.Prestige
{
    class PlayerPrestigeView : BasicPanelView<PlayerPrestigePresenter>
    {
        [Inject]
        private PlayerPrestigeViewData mViewData;
        private GameObject mPanel;

        /// <summary>
        /// The panel title comes from the view data's Title, whose localized text is set in
        /// PlayerPrestigeViewData.Init.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "player/prefab/playerprestigepanel",
                "PlayerPrestigePanel",
                mGhost,
                Container,
                true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<PlayerPrestigePanel>().BindData(mViewData);

            // The clicked element's Data must be the PlayerPrestigeLevelViewData of its row; any
            // other type throws InvalidCastException at the cast.
            UIEvent.onClick.AddHandler<UIVisualElement, UnityEngine.EventSystems.PointerEventData>((element, _) =>
            {
                Presenter.GainPrestige((PlayerPrestigeLevelViewData)element.Data);
            })
            .Filter((catcher) => { return catcher.ElementName == "GainPrestigeBtn"; });
        }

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

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }

    class PlayerPrestigeViewData : BasicPanelViewData
    {
        public ObsVal<string> Desc { get; private set; }

        public ListViewData<PlayerPrestigeLevelViewData> List { get; private set; }

        /// <summary>
        /// Title is inherited and only gets its localized Value here, after base.Init. Desc is
        /// localized once at Init, and List is the collection that PlayerPrestigePresenter
        /// refreshes.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Title.Value = (string)Local.Ins["PLAYER_PRESTIGE_TITLE"];
            Desc = NewVal<string>((string)Local.Ins["PLAYER_PRESTIGE_DESC"]);
            List = NewData<ListViewData<PlayerPrestigeLevelViewData>>();
        }
    }
}
