/*
 * Loads the coliseum report prefab, binds it to ColiseumReportViewData and wires its buttons to
 * the report actions the presenter inherits. As in the other coliseum panels, pause and continue
 * only toggle the panel object, and enter and exit animate the container.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Report;
using UnityEngine;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MColiseum.View.Report {
	/// <summary>View for `ColiseumReportView`.</summary>
	class ColiseumReportView:BasicPanelView<ColiseumReportPresenter> {
		
		/// <summary>Injected property of type `ColiseumReportViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumReportViewData mViewData;
		
		private GameObject mPanel;
		protected override FF.Event.Observable.ObsVal<string> PanelTitle {
			get { return mViewData.Title; }
		}
		
		protected override IEnumerator<Yieldable> DoLoadPanel (object[] args)
		{
			ResGhost mGhost = NewResGhost ();
			yield return ResService.LoadPrefab ("coliseum/prefab/coliseumreportpanel", "ColiseumReportPanel", mGhost, Container, true);
			mPanel = mGhost.AsPrefab ();
			var panel = mPanel.GetComponent<ColiseumReportPanel>();
			panel.BindData(mViewData);
			// Listeners are registered after binding, once per load of the prefab.
			AddUIListener();
		}

		/// <summary>
		/// Maps six element names to presenter calls; each handler runs only when the clicked
		/// element's name matches its filter exactly.
		/// </summary>
		private void AddUIListener() {
			UIEvent.onClick.AddHandler(() => Presenter.DeleteRecord()).Filter(
				element => element.ElementName == "DeleteBtn");
			UIEvent.onClick.AddHandler(() => Presenter.OpenSendToChatPanel()).Filter(
				element => element.ElementName == "SendChatBtn");
			UIEvent.onClick.AddHandler(() => Presenter.PlayReport()).Filter(element => 
				element.ElementName == "PlayBtn");
			// Clicking the ReportSendToChatPanel element itself closes that panel, while the two
			// channel buttons send the report to legion or world chat.
			UIEvent.onClick.AddHandler(() => Presenter.CloseSendToChatPanel()).Filter(element =>
				element.ElementName == "ReportSendToChatPanel");
			UIEvent.onClick.AddHandler(() => Presenter.SendToLegionChannel()).Filter(element => 
				element.ElementName == "LegionChannelBtn");
			UIEvent.onClick.AddHandler(() => Presenter.SendToWorldChannel()).Filter(element =>
				element.ElementName == "WorldChannelBtn");
		}

		protected override void DoContinuePanel ()
		{
			mPanel.SetActive (true);
		}
		
		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
			yield return Container.Appear (AppearType.NONE);
		}
		
		protected override IEnumerator<Yieldable> DoExitPanel ()
		{
			yield return Container.Disappear ();
		}

		protected override void DoPausePanel ()
		{
			// Keeps the loaded panel and its handlers so DoContinuePanel can show it again.
			mPanel.SetActive (false);
		}

		protected override void DoUnloadPanel ()
        {
        }
    }
}
