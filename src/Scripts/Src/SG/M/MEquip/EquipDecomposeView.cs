/// <summary>
/// Equip Decompose.
/// </summary>
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MCommon.ScrollView;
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
using System.Collections;

namespace Assets.Src.SG.M.MEquip.View {
	
	#region 装备分解界面
	internal class EquipDecomposeView : BasicPopView<EquipDecomposePresenter> {
		[Inject(false)]
		private EquipDecomposeViewData viewData;

		private GameObject equipDecomposePanel;

		/// <summary>
		/// Shows the panel again; relies on DoPopLoad having already assigned equipDecomposePanel,
		/// otherwise this dereferences null.
		/// </summary>
		protected override void DoPopContinue() {
			equipDecomposePanel.SetActive (true);
		}

		/// <summary>
		/// Hides the panel without unloading it, so the bound data and click handlers stay in place
		/// for DoPopContinue.
		/// </summary>
		protected override void DoPopPause() {
			equipDecomposePanel.SetActive (false);
		}

		protected override IEnumerator<Yieldable> DoEnter (object[] args) {
			yield return Container.Appear (AppearType.NONE);
    	}

		protected override IEnumerator<Yieldable> DoExit () {
			yield return Container.Disappear ();
    	}

		/// <summary>
		/// args[0] must be a bool: true puts the popup in equipment mode, false in chip mode; a
		/// missing or non-bool argument throws at the cast below.
		/// </summary>
		protected override IEnumerator<Yieldable> DoPopLoad (object[] args){
			var ghost = NewResGhost();
			yield return ResService.LoadPrefab("equip/prefab/equipdecomposepanel", "EquipDecomposePanel", ghost, Container, true);
			equipDecomposePanel = ghost.AsPrefab();

			var panel = equipDecomposePanel.GetComponent<EquipDecomposePanel> ();
			panel.BindData (viewData);

			// Runs after BindData, so the localized texts it writes go into the view data the
			// panel has just been bound to.
			Presenter.UpdateInfo((bool)args[0]);

			// Handlers are matched by element name; CloseBtn and CancelBtn both just close the
			// popup without decomposing anything.
			UIEvent.onClick.AddHandler ((catcher, eventData) => {
				this.Close();

			}).Filter (catcher => catcher.ElementName == "CloseBtn");

			// SureBtn hands control to the presenter, which either opens the decompose info view
			// and closes this one or shows a floating message and leaves this one open.
			UIEvent.onClick.AddHandler ((catcher, eventData) => {
				Presenter.Decompose();

			}).Filter (catcher => catcher.ElementName == "SureBtn");

			UIEvent.onClick.AddHandler ((catcher, eventData) => {
				this.Close();

			}).Filter (catcher => catcher.ElementName == "CancelBtn");
		}

		protected override void DoUnload (){
		}
	}
	#endregion

	#region 装备分解界面Presenter
	internal class EquipDecomposePresenter : Presenter {

		[Inject(false)]
		private EquipDecomposeViewData viewData;
		[Inject(false)]
		private EquipService es;
		[Inject(false)]
		private PackagesService ps;
		[Inject(false)]
		private FloatService mFS;
		
		/// <summary>
		/// Set by UpdateInfo and read by Decompose. It chooses the item source (EquipService
		/// storage or the PackagesService CHIP space) and is passed on to the info view.
		/// </summary>
		private bool decomposeEquip;
		public EquipDecomposePresenter() {

		}

		/// <summary>
		/// Fills the header and the four quality labels from different localization keys, depending
		/// on the mode; the four HasChosen checkboxes are left untouched.
		/// </summary>
		public void UpdateInfo(bool decomposeEquip) {
			this.decomposeEquip = decomposeEquip;

			if (decomposeEquip) {
				viewData.ChosenInfo.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_EQUIP_INFO"];
				viewData.GreenDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_GREEN_EQUIP"];
				viewData.BlueDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_BLUE_EQUIP"];
				viewData.PurpleDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_PURPLE_EQUIP"];
				viewData.OrangeDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_ORANGE_EQUIP"];
			} else {
				viewData.ChosenInfo.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_CHIP_INFO"];
				viewData.GreenDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_GREEN_CHIP"];
				viewData.BlueDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_BLUE_CHIP"];
				viewData.PurpleDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_PURPLE_CHIP"];
				viewData.OrangeDesc.Value = (string)Local.Ins ["EQUIP_EQUIPDECOMPOSEVIEW_ORANGE_CHIP"];
			}
		}

		/// <summary>
		/// Turns the four checkboxes into a set of qualities, then collects every item from the
		/// mode's source whose Quality is in that set. For example, if green and purple are ticked,
		/// the set is {GREEN, PURPLE}, and blue or orange items are skipped.
		/// </summary>
		public void Decompose() {
			var qualitys = new HashSet<Quality> ();
			if (viewData.HasChosenGreen) {
				qualitys.Add (Quality.GREEN);
			}
			if (viewData.HasChosenBlue) {
				qualitys.Add (Quality.BLUE);
			}
			if (viewData.HasChosenPurple) {
				qualitys.Add (Quality.PURPLE);
			}
			if (viewData.HasChosenOrange) {
				qualitys.Add (Quality.ORANGE);
			}
			// If no quality is ticked, nothing is collected and the user is asked to select a
			// quality instead.
			if (qualitys.IsNotBlank ()) {
				var decomposeList = new List<Item> ();
				if (decomposeEquip) {
					es.StorageEquipList.Stream().Filter (i => qualitys.Contains (i.Quality)).ForEach (i => decomposeList.Add (i));
				} else {
					ps.GetGoodsList (GoodsSpaceType.CHIP).Stream().Filter (i => qualitys.Contains (i.Quality)).ForEach (i => decomposeList.Add (i));
				}
				// If no item matches, a "no equip" message is floated and this popup stays open so
				// the choice can be changed.
				if (decomposeList.IsNotBlank ()) {
					// The info view receives the collected list and the same mode flag; this popup
					// is closed only after that view has been requested.
					ViewFacade.OpenEquipDecomposeInfo (decomposeList, decomposeEquip);
					CloseView ();
				} else {
					mFS.Float(CommonExtensions.GetLan("EQUIP_EQUIPDECOMPOSEVIEW_NO_EQUIP"));
				}
			} else {
				mFS.Float(CommonExtensions.GetLan("EQUIP_EQUIPDECOMPOSEVIEW_SELECT_QUALITY"));
			}
		}
	}
	#endregion

	#region 装备分解界面ViewData
	internal class EquipDecomposeViewData : ViewData {
		/// <summary>
		/// Every text starts empty and every checkbox starts unticked, so Decompose finds no
		/// quality until one is set.
		/// </summary>
		protected override void Init(){
			ChosenInfo = NewVal<string>(string.Empty);
			GreenDesc = NewVal<string>(string.Empty);
			BlueDesc = NewVal<string>(string.Empty);
			PurpleDesc = NewVal<string>(string.Empty);
			OrangeDesc = NewVal<string>(string.Empty);

			HasChosenGreen = NewVal<bool>(false);
			HasChosenBlue = NewVal<bool>(false);
			HasChosenPurple = NewVal<bool>(false);
			HasChosenOrange = NewVal<bool>(false);
		}

		/// <summary>
		/// The four checkbox values have public setters, unlike the text values, and Decompose
		/// reads them to build its quality set.
		/// </summary>
		public ObsVal<bool> HasChosenGreen {
			get;
			set;
		}

		public ObsVal<bool> HasChosenBlue {
			get;
			set;
		}

		public ObsVal<bool> HasChosenPurple {
			get;
			set;
		}

		public ObsVal<bool> HasChosenOrange {
			get;
			set;
		}

		/// <summary>
		/// The text values can only be set privately; UpdateInfo changes their contents through
		/// .Value.
		/// </summary>
		public ObsVal<string> ChosenInfo {
			get;
			private set;
		}

		public ObsVal<string> GreenDesc {
			get;
			private set;
		}

		public ObsVal<string> BlueDesc {
			get;
			private set;
		}

		public ObsVal<string> PurpleDesc {
			get;
			private set;
		}

		public ObsVal<string> OrangeDesc {
			get;
			private set;
		}
	}
	#endregion
}
