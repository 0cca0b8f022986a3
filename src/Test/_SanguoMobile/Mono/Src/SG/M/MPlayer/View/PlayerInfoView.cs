/*
 * Builds the player information panel. Loading runs as a coroutine: it loads the panel prefab
 * under the container, registers click and tab handlers on the shared UIEvent channels, and then
 * binds the injected view data to the panel component. Each click handler is narrowed by a Filter
 * predicate on the clicked element's name, and passes the click on to the presenter, to
 * ViewFacade, or straight to the view data. Pause and continue hide and show the loaded prefab,
 * and enter and exit run the container's appear and disappear coroutines. These steps rely on
 * loading having already set the panel object.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBuilding.Domain;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerInfoView : BasicPanelView<PlayerInfoPresenter>
	{
		[Inject(false)]
		private PlayerInfoViewData mPlayerInfoViewData;

		[Inject(false)]
		private PlayerService mPlayerService;
			
		GameObject playerInfoPanel;
		
		/// <summary>
		/// The base panel shows the observable Title that PlayerInfoViewData.Init fills with a
		/// localized string, so the header follows any later change to that value.
		/// </summary>
		protected override FF.Event.Observable.ObsVal<string> PanelTitle {
			get {
				return mPlayerInfoViewData.Title;
			}
		}
		
		protected override void DoContinuePanel ()
		{
			// Requires DoLoadPanel to have run first, since playerInfoPanel stays null until the
			// prefab is loaded.
			playerInfoPanel.SetActive(true);
		}
		
		protected override IEnumerator<Yieldable> DoEnterPanel (params object[] args)
		{
			yield return this.Container.Appear(AppearType.NONE);
		}
		
		protected override IEnumerator<Yieldable> DoExitPanel ()
		{
			yield return this.Container.Disappear();
		}
		
		protected override IEnumerator<Yieldable> DoLoadPanel (params object[] args)
		{
			var resGhost = this.NewResGhost();
		
			// The loaded instance is held by resGhost and placed under Container; AsPrefab below
			// returns it as the GameObject that pause and continue toggle.
			yield return ResService.LoadPrefab("player/prefab/playerinfopanel", "PlayerInfoPanel",  resGhost, Container, false);

			playerInfoPanel = resGhost.AsPrefab();

			// Fetched before the handlers are registered but used only after the yield, when the
			// view data is bound to it.
			var panel = playerInfoPanel.GetComponent<PlayerInfoPanel>();

			//click the left tabbar listener
			UIEvent.onTabSelected.AddHandler((catcher, index) =>{
				// Tab changes are routed through the presenter instead of being applied to the
				// view data here.
				Presenter.SelectTab(index);
			});
			
			//add click listener
			UpdatePlayerInfo();
			BuildingInfo();
			SkillInfo();
			// Binding waits for the coroutine to resume once, after every click handler is in
			// place.
			yield return null;
			panel.BindData(mPlayerInfoViewData);
		}

		//introducing all the relevant onclick events
		private void UpdatePlayerInfo()
		{
			AddPlayerInfoListener();

		}
		
		private void AddPlayerInfoListener()
		{
			
			//buy energy
			UIEvent.onClick.AddHandler(() => Presenter.BuyEnergy()).Filter(catcher => {
				// The predicate limits the handler to clicks whose element name matches, so the
				// button names in the prefab must match these strings exactly.
				return catcher.ElementName == "BuyEnergyBtn";
			});

			//gain office prestige
			UIEvent.onClick.AddHandler(() => Presenter.GainOfficePrestige()).Filter(catcher => {
				return catcher.ElementName == "GainOfficePrestigeBtn";
			});
			
			//check office info
			UIEvent.onClick.AddHandler(() => Presenter.OpenOfficeInfo()).Filter(catcher => {
				return catcher.ElementName == "OfficeInfoBtn";
			});
			
			//recover the prosperity
			UIEvent.onClick.AddHandler(() => Presenter.RecoverProsperity()).Filter(catcher => {
				return catcher.ElementName == "UpgradeProsperityBtn";
			});
						
			//open the prosperity info
			UIEvent.onClick.AddHandler(() => Presenter.OpenProsperityInfo()).Filter(catcher => {
				return catcher.ElementName == "ProsperityInfoBtn";
			});
			
			//Upgrade leadershio
			UIEvent.onClick.AddHandler(() => Presenter.UpgradeLeaderShip()).Filter(catcher => {
				return catcher.ElementName == "UpgradeLeaderShipBtn";
			});
			
			//open the leaderShip info
			UIEvent.onClick.AddHandler(() => Presenter.OpenLeaderShipInfo()).Filter(catcher => {
				return catcher.ElementName == "LeaderShipInfoBtn";
			});
			
			//open upgrade prestige panel
			UIEvent.onClick.AddHandler(() => Presenter.OpenPrestige()).Filter(catcher => {
				return catcher.ElementName == "OpenPrestigeBtn";
			});
			
			//open  prestigeUpgrade info
			UIEvent.onClick.AddHandler(() => Presenter.OpenPrestigeUpgradeInfo()).Filter(catcher => {
				return catcher.ElementName == "PrestigeUpgradeInfoBtn";
			});
			
			//open the peakedness data rank tip
			UIEvent.onClick.AddHandler((catcher, data) => 
			                           Presenter.OpenPeakednessDataTip(catcher.GetData<PlayerPeakednessDataItemVD>())).Filter(catcher => {
				return catcher.ElementName == "PeakednessDataItem";
			});
			
			//open the create role panel (dependent the player name state , if need system rename, open CreateRole, else open rename)
			UIEvent.onClick.AddHandler((catcher, data) =>{
				// Goes by HadRename: true leads to the rename view, false to role creation.
				if(mPlayerService.HadRename())
				{
					ViewFacade.OpenPlayerRename();
				}
				else
				{
					ViewFacade.OpenCreateRole();
				}
				
			}).Filter(catcher => {
				return catcher.ElementName == "ChangeNameBtn";
			});
			
			//open the head settings
			UIEvent.onClick.AddHandler (()=> ViewFacade.OpenHeadSettings(0)).Filter(catcher =>{
				return catcher.ElementName == "HeadIcon";
			});
			
			//open the Desc
			UIEvent.onClick.AddHandler(() => ViewFacade.OpenDesc(CommonExtensions.GetLan("PLAYER_DETAIL_INFO_SOLDIER_DETAIL_PROMPT"))).Filter(catcher =>{
				return catcher.ElementName == "SoldierInfoBtn";
			});
		}
			
		private void SkillInfo()
		{
			//skill info tip
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				// The skill id comes from the icon of the item's bound PlayerSkillItemViewData, so
				// any element named SkillInfoBtn or UpgradeSkillBtn must carry that data type.
				var id = catcher.GetData<PlayerSkillItemViewData>().Icon.ItemID;
				Presenter.CheckSkillInfo(id);
			}).Filter(catcher => {
				return catcher.ElementName == "SkillInfoBtn";
			});
			
			//upgrade skill
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				var id = catcher.GetData<PlayerSkillItemViewData>().Icon.ItemID;
				Presenter.UpgradeSkill(id);
			}).Filter(catcher => {
				return catcher.ElementName == "UpgradeSkillBtn";
			});
			
			//reset skillType
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				Presenter.ResetSkill();
			}).Filter(catcher => {
				return catcher.ElementName == "ResetSkillBtn";
			});
			
			//buy skillBook
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				Presenter.BuySkillBook();
			}).Filter(catcher=>{
				return catcher.ElementName == "BuySkillBookBtn";
				
			});
							
		}

		//introducint the relevant listener
		private void BuildingInfo()
		{
			//building info
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				// Building elements carry an ObsVal<int> as data, and its current value is the
				// building type; the same holds for the two handlers below, and any other data
				// type makes the cast throw.
				var buildType =((ObsVal<int>)catcher.Data).Value;
				Presenter.CheckBuildingInfo(buildType);
			}).Filter(catcher => catcher.ElementName == "Building");

			//upgrade
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				var buildType =((ObsVal<int>)catcher.Data).Value;
				Presenter.UpgradeBuilding(buildType);
			}).Filter(catcher => catcher.ElementName == "UpgradeBuildingBtn");
			
			//speedup
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				var buildType =((ObsVal<int>)catcher.Data).Value;
				Presenter.SpeedUpBuilding(buildType);
			}).Filter(catcher => catcher.ElementName == "CDBtn");
			
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				// Opening and closing the auto-build container sets the observable flag on the
				// view data directly, without going through the presenter.
				mPlayerInfoViewData.BuildingInfo.OpenAutoBuildContainer.Value = true;
			}).Filter(catcher => {
				return catcher.ElementName == "OpenBtn";
			});
			
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				mPlayerInfoViewData.BuildingInfo.OpenAutoBuildContainer.Value = false;
			}).Filter(catcher => {
				return catcher.ElementName == "CloseBtn";
			});
			
			//buy
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				Presenter.BuyAutoBuild();
			}).Filter(catcher => catcher.ElementName == "BuyBtn");
			
			//set
			UIEvent.onClick.AddHandler((catcher, eventData) => {
				Presenter.SetAutoBuild();
			}).Filter(catcher => catcher.ElementName == "AutoBuild");
			
		}

		protected override void DoPausePanel ()
		{
			playerInfoPanel.SetActive(false);
		}
		protected override void DoUnloadPanel ()
		{

		}
	}
}
