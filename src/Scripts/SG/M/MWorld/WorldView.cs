/*
 * Loads the world panel prefab, binds it to the shared WorldViewData and routes UI clicks to the
 * presenter or the view facade. DoLoad registers one handler per element name, each with its own
 * filter. Most handlers read the view data stored on the clicked catcher. Pausing hides the panel
 * and continuing shows it again, while entering and exiting make the container appear and
 * disappear. WorldViewData holds the main city and overseas sub-data and the world state, which
 * starts at MAIN_CITY.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using FF;
using FF.Worker;
using FF.Event;
using FF.Event.Observable;
using FF.Common;
using FF.Unity;
using FF.Unity.Visula;
using FF.IOC.Injection;

using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual; 
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.Visual;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;

namespace Assets.Src.SG.M.MWorld
{
    internal class WorldView : BasicView<WorldPresenter>
    {
        [Inject(false)]
        private WorldViewData mViewData;

        private WorldPanel mWorldPanel;

        [Inject(false)]
        private SGViewFacade mVF;

        protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            // The ghost receives the loaded prefab and is read after the yield, so mWorldPanel is
            // set only once loading has finished.
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("world/prefab/worldpanel", "WorldPanel", ghost, Container);
            mWorldPanel = ghost.AsPrefab().GetComponent<WorldPanel>();
            mWorldPanel.BindData(mViewData);

            // Matches every element whose name starts with "Building", and each must carry
            // BuildingViewData; the item id is cast to int.
            UIEvent.onClick.AddHandler((source) => {
                var data = source.GetData<BuildingViewData>();
                Presenter.EntryBuilding((int)data.ItemID);
            }).Filter((e) => { return e.ElementName.StartsWith("Building"); });

            UIEvent.onClick.AddHandler((source) => {
                var data = source.GetData<PlaceViewData>();
                Presenter.AccessPlace(data);
            }).Filter((e) => { return e.ElementName == "Place"; });

            // Ground clicks arrive as a custom event whose payload is cast to Pos; the presenter's
            // coroutine is run as a job instead of being awaited here.
            UIEvent.onCustom.AddHandler((source, eventName, data) => {
                CommonExtensions.RunAsJob(Presenter.AccessGround((Pos)data));
            }).Filter((source, eventName) => { return eventName == "OnClickGround"; });

            // The battler id comes from the MainCityBattlerVisual component on the clicked object,
            // not from catcher data.
            UIEvent.onClick.AddHandler((source) => {
                Presenter.OpenBattlerInfo(source.gameObject.GetComponent<MainCityBattlerVisual>().ItemID);
            }).Filter((e) => { return e.ElementName == "Battler"; });

            // Expects BuildingViewData on the clicked catcher.
            UIEvent.onClick.AddHandler((catcher, eventData) => {
                Presenter.FreeClearCD(catcher.GetData<BuildingViewData>());
            }).Filter((catcher) => { return catcher.ElementName == "StatusBtn"; });

            UIEvent.onClick.AddHandler((catcher, eventData) => {
                Presenter.GainImperialAward((int)catcher.GetData<ImperialAwardItemViewData>().ItemID);
            }).Filter((catcher) => { return catcher.ElementName == "ImperialAwardItem"; });

            // Focuses the overseas map on the player's own position.
            UIEvent.onClick.AddHandler(() => {
                mViewData.Overseas.OnFocus.Trigger((Pos)mViewData.Overseas.SelfPos);
            }).Filter((e) => { return e.ElementName == "DirectionIndicator"; });

            UIEvent.onClick.AddHandler(() => {
                mViewData.Overseas.IsShowSmallMap.Value = !mViewData.Overseas.IsShowSmallMap.Value;
            }).Filter((e) => { return e.ElementName == "SmallMapSwitchButton"; });

            UIEvent.onClick.AddHandler(() => {
                mVF.OpenCapital(0);
            }).Filter((e) => { return e.ElementName == "DetailsButton"; });

            // Opens the info of the destroyer recorded in the clicked place's CityPlaceViewData.
            UIEvent.onClick.AddHandler((catcher, eventData) => {
                mVF.OpenRuinerInfo(catcher.GetData<CityPlaceViewData>().Destroyer);
            }).Filter((e) => { return e.ElementName == "RuinFlag"; });
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoContinue()
        {
            mWorldPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Pause and continue only toggle the panel; bindings and click handlers stay registered.
        /// </summary>
        protected override void DoPause()
        {
            mWorldPanel.gameObject.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }

    internal class WorldViewData : Assets.Src.Core.Framework.ViewData
    {
        public ObsVal<WorldState> State { get; private set; }
        public MainCityViewData MainCity { get; private set; }
        public OverseasViewData Overseas { get; private set; }

        protected override void Init()
        {
            MainCity = NewData<MainCityViewData>();
            Overseas = NewData<OverseasViewData>();

            State = NewVal<WorldState>(WorldState.MAIN_CITY);
        }
    }
}
