/// <summary>
/// Equip Gain Info.
/// </summary>
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Common.Stream;
using FF.Worker;
using FF.Event;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Assets.Src.SG.M.MEquip.View {

	#region 获得装备途径信息界面
	internal class EquipGainInfoView : BasicPopView<EquipGainInfoPresenter> {
		[Inject(false)]
		private EquipGainInfoViewData viewData;

		private GameObject gainInfoPanel;

		/// <summary>
		/// Returning false overrides the base behaviour. Apart from this, the shown code closes the
		/// popup through CloseBtn or after any GoBtn action.
		/// </summary>
		protected override bool ClickToClose {
			get {
				return false;
			}
		}

		protected override void DoPopContinue() {
			gainInfoPanel.SetActive (true);
		}

		protected override void DoPopPause() {
			gainInfoPanel.SetActive (false);
		}

		protected override IEnumerator<Yieldable> DoEnter (object[] args) {
			yield return Container.Appear (AppearType.NONE);
    	}

		protected override IEnumerator<Yieldable> DoExit () {
			yield return Container.Disappear ();
    	}

		/// <summary>
		/// args[0] must be an EquipType; it selects which gain routes are listed.
		/// </summary>
		protected override IEnumerator<Yieldable> DoPopLoad (object[] args){
			var ghost = NewResGhost();
			yield return ResService.LoadPrefab("equip/prefab/equipgaininfopanel", "EquipGainInfoPanel", ghost, Container, true);
			gainInfoPanel = ghost.AsPrefab();

			var controller = gainInfoPanel.GetComponent<EquipGainInfoPanel> ();
			controller.BindData (viewData);

			Presenter.UpdateInfo ((EquipType)args [0]);

			// The clicked GoBtn carries its row's item data, and that row's gain type decides
			// where DoOperation navigates.
			UIEvent.onClick.AddHandler ((catcher, eventData) => {
				Presenter.DoOperation(catcher.GetData<EquipGainInfoItemViewData>().Type.Value);

			}).Filter (catcher => catcher.ElementName == "GoBtn");
			
			UIEvent.onClick.AddHandler ((catcher, eventData) => {
				this.Close();

			}).Filter (catcher => catcher.ElementName == "CloseBtn");
		}

		protected override void DoUnload (){
		}
	}
	#endregion

	#region 获得装备途径信息界面Presenter
	internal class EquipGainInfoPresenter : Presenter {
		[Inject(false)]
		private EquipGainInfoViewData mEGIVD;

		[Inject(false)]
		private LegionService mLS;
		[Inject(false)]
		private FloatService mFS;
		[Inject(false)]
		private GrandCouncilService mGCS;

		public EquipGainInfoPresenter() {
		}

		/// <summary>
		/// Reads a comma-separated localized list keyed by the type's name, converts each entry to
		/// EquipGainType, and rebuilds ItemList from the result. Each row gets its icon from the
		/// lowercased enum name (MISSION gives "mission"), while its name and description keys use
		/// the enum's integer value.
		/// </summary>
		public void UpdateInfo(EquipType type) {
			var gainTypes = (string)Local.Ins ["EQUIP_GAINTYPES_" + type.GetName ()];
			// Each entry of the localized list must parse as an EquipGainType; the list's order
			// becomes the order of the rows.
			var list = gainTypes.Split (',').Stream ().Map (CommonExtensions.ToEnum<EquipGainType>).ToList ();
			mEGIVD.ItemList.RefreshDataList<EquipGainType> (list, (data, item) => {
				data.Type.Value = item;
				data.IconName.Value = item.GetName ().ToLower();
				data.Desc.Value = (string)Local.Ins ["EQUIP_GAINTYPE_DESC_" + (int)item];
				data.Name.Value = (string)Local.Ins ["EQUIP_GAINTYPE_NAME_" + (int)item];
			});
		}

		/// <summary>
		/// Navigates according to the gain type and then always calls CloseView. This includes the
		/// legion shop case when the player has no legion, where only a message is floated, and any
		/// type with no branch here.
		/// </summary>
		public void DoOperation(EquipGainType type) {
			if (type == EquipGainType.MISSION) {
				ViewFacade.OpenMission (2);
			} else if (type == EquipGainType.EQUIP_CAMPAIGIN) {
				ViewFacade.OpenEquipCampaignMap ();
			} else if (type == EquipGainType.LEGION_SHOP) {
				// The legion shop is only opened for a player in a legion; otherwise a "not
				// joined" message is floated.
				if (mLS.HasLegion) {
					ViewFacade.OpenLegionShop (0);
				} else {
					mFS.Float(CommonExtensions.GetLan("LEGION_NOT_JOIN"));
				}
			} else if (type == EquipGainType.DRAW_EQUIP) {
				ViewFacade.OpenDrawEquip ();
			}
			CloseView();
		}

	}
	#endregion

	#region 获得装备途径信息界面ViewData
	internal class EquipGainInfoViewData : ViewData {
		
		/// <summary>
		/// Holds one row per gain route and is filled by UpdateInfo through RefreshDataList.
		/// </summary>
		public ListViewData<EquipGainInfoItemViewData> ItemList;
		
		protected override void Init() {
			ItemList = NewData<ListViewData<EquipGainInfoItemViewData>>();
		}
	}

	internal class EquipGainInfoItemViewData : ViewData {		
		public ObsVal<EquipGainType> Type {
			get;
			private set;
		}
		
		public ObsVal<string> IconName {
			get;
			private set;
		}

		public ObsVal<string> Name {
			get;
			private set;
		}
		
		public ObsVal<string> Desc {
			get;
			private set;
		}

		protected override void Init() {
			// DRAW_EQUIP is only a starting value; UpdateInfo overwrites Type for every row it
			// fills.
			Type = NewVal<EquipGainType>(EquipGainType.DRAW_EQUIP);
			IconName = NewVal<string>(string.Empty);
			Name = NewVal<string>(string.Empty);
			Desc = NewVal<string>(string.Empty);
		}
	}
	#endregion
}
