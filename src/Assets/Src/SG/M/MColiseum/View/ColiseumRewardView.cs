/*
 * Loads the coliseum reward prefab, binds it to ColiseumRewardViewData and forwards clicks on the
 * element named GainBtn to the presenter's claim request. Pause and continue toggle the panel
 * object; enter and exit animate the container.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Worker;
using Assets.Src.Core.Framework;
using UnityEngine;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MColiseum.View.Reward {
	
	/// <summary>View for `ColiseumRewardView`.</summary>
	class ColiseumRewardView:BasicPanelView<ColiseumRewardPresenter> {
		
		/// <summary>Injected property of type `ColiseumRewardViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumRewardViewData mViewData;
		
		private GameObject mPanel;
		protected override FF.Event.Observable.ObsVal<string> PanelTitle {
			get { return mViewData.Title; }
		}
		
		protected override IEnumerator<Yieldable> DoLoadPanel (object[] args)
		{
			ResGhost mGhost = NewResGhost ();
			yield return ResService.LoadPrefab ("coliseum/prefab/coliseumrewardpanel", "ColiseumRewardPanel", mGhost, Container, true);
			mPanel = mGhost.AsPrefab ();
			var panel = mPanel.GetComponent<ColiseumRewardPanel>();
			panel.BindData(mViewData);
			// Added once per load. The filter matches on element name, so the prefab's claim
			// button has to keep the name GainBtn.
			UIEvent.onClick.AddHandler(() => Presenter.GainReward()).Filter(
				catcher => catcher.ElementName == "GainBtn");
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
			// Hides without unloading, so DoContinuePanel can show the same panel and bindings
			// again.
			mPanel.SetActive (false);
		}

		protected override void DoUnloadPanel ()
        {
        }
    }
}
