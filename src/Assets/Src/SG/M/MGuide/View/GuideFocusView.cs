/*
 * Guide focus screen. Loading puts the focus prefab into the container and binds its
 * GuideFocusPanel to the view data the presenter fills. Pause and continue hide and show the
 * panel, and enter and exit play the container's appear and disappear.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideFocusView : BasicView<GuideFocusPresenter>
	{
		[Inject(false)]
		private ResService mResService;

		[Inject(false)]
		private GuideFocusViewData mViewData;

		private GameObject guideFocusPanel;

		protected override void DoContinue()
		{
			this.guideFocusPanel.SetActive(true);
		}

		protected override void DoPause()
		{
			this.guideFocusPanel.SetActive(false);
		}

		protected override IEnumerator<Yieldable> DoEnter(object[] args)
		{
			yield return Container.Appear();
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoad(object[] args)
		{
			ResGhost ghost = NewResGhost();
			yield return mResService.LoadPrefab("guide/prefab/guidefocuspanel", "GuideFocusPanel", ghost, Container);

			this.guideFocusPanel = ghost.AsPrefab();
			// The prefab root must carry a GuideFocusPanel component for this binding to work.
			this.guideFocusPanel.GetComponent<GuideFocusPanel>().BindData(mViewData);
		}

		protected override void DoUnload()
		{
		}
	}
}
