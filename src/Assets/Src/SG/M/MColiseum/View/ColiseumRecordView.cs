/*
 * Loads the coliseum record prefab, binds it to the shared ColiseumRecordViewData and routes tab
 * and click events to the presenter. Pausing and continuing only toggle the panel's GameObject,
 * while entering and exiting animate the container.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Worker;
using Assets.Src.Core.Framework;
using UnityEngine;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MColiseum.View.Record {
	
	/// <summary>View for `ColiseumRecordView`.</summary>
	class ColiseumRecordView:BasicPanelView<ColiseumRecordPresenter> {
		
		/// <summary>Injected property of type `ColiseumRecordViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumRecordViewData mViewData;
		
		private GameObject mPanel;
		protected override FF.Event.Observable.ObsVal<string> PanelTitle {
			get { return mViewData.Title; }
		}
		
		protected override IEnumerator<Yieldable> DoLoadPanel (object[] args)
		{
			ResGhost mGhost = NewResGhost ();
			yield return ResService.LoadPrefab ("coliseum/prefab/coliseumrecordpanel", "ColiseumRecordPanel", mGhost, Container, true);
			mPanel = mGhost.AsPrefab ();
			var panel = mPanel.GetComponent<ColiseumRecordPanel>();
			panel.BindData(mViewData);
            // Handlers are added once per load. Each click filter matches on the clicked element's
            // name, so a renamed prefab element stops reaching the presenter.
            UIEvent.onTabSelected.AddHandler((element, index) =>
                Presenter.SelectTab(index));
            UIEvent.onClick.AddHandler(() => Presenter.DeleteAllRecord()).Filter(
                catcher => catcher.ElementName == "DeleteBtn");
            // Both the info button and the whole mail item open the same report, reading the
            // MailID from the MailInfoViewData bound to the clicked element.
            UIEvent.onClick.AddHandler(element => 
                Presenter.OpenColiseumReport(element.GetData<MailInfoViewData>().MailID)
            ).Filter(catcher => catcher.ElementName == "InfoBtn");
            UIEvent.onClick.AddHandler(element => 
                Presenter.OpenColiseumReport(element.GetData<MailInfoViewData>().MailID)
            ).Filter(catcher => catcher.ElementName == "MailItem");
		}

		protected override void DoContinuePanel ()
		{
			// Only valid after DoLoadPanel has assigned mPanel.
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
			// Hides without unloading, so the bound data and handlers stay in place for
			// DoContinuePanel.
			mPanel.SetActive (false);
		}

		protected override void DoUnloadPanel ()
        {
        }
    }
}
