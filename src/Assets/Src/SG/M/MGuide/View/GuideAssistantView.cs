/*
 * Guide assistant screen. Loading puts the assistant prefab into the container, binds it to the
 * injected view data, and wires the CloseBtn click to the presenter's Close. Pause and continue
 * hide and show the panel, and enter and exit play the container's appear and disappear.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideAssistantView : BasicView<GuideAssistantPresenter>
	{
		[Inject(false)]
		private ResService mResService;

		[Inject(false)]
		private GuideAssistantViewData mViewData;

		private GameObject guideAssistantPanel;

		protected override void DoContinue()
		{
			// Depends on DoLoad having set the panel field, which is null until the prefab load
			// finishes.
			this.guideAssistantPanel.SetActive(true);
		}

		protected override void DoPause()
		{
			this.guideAssistantPanel.SetActive(false);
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
			yield return mResService.LoadPrefab("guide/prefab/guideassistantpanel", "GuideAssistantPanel", ghost, Container);

			this.guideAssistantPanel = ghost.AsPrefab();
			this.guideAssistantPanel.GetComponent<GuideAssistantPanel>().BindData(mViewData);

			AddUIClickHandler("CloseBtn", () => { this.Presenter.Close(); });
		}

		protected override void DoUnload()
		{
		}
	}
}
