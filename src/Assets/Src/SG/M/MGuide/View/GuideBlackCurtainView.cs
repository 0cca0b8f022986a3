/*
 * Guide black curtain screen. Loading records the view in the static INS and loads the curtain
 * prefab into the container. Unloading clears INS only if it still points to this view, so an
 * older curtain's unload cannot clear a newer one. Pause and continue hide and show the panel.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.View
{
	/// <summary>
	/// 引导黑幕界面, 打开期间 INS 指向它(BlackCurtainCmd 以此判断是否已打开)
	/// </summary>
	internal class GuideBlackCurtainView : BasicView<GuideBlackCurtainPresenter>
	{
		public static GuideBlackCurtainView INS;

		[Inject(false)]
		private ResService mResService;

		private GameObject blackCurtainPanel;

		protected override void DoContinue()
		{
			this.blackCurtainPanel.SetActive(true);
		}

		protected override void DoPause()
		{
			this.blackCurtainPanel.SetActive(false);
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
			// INS is set before the load yields, so it already points here while the prefab is
			// still loading.
			INS = this;

			ResGhost ghost = NewResGhost();
			yield return mResService.LoadPrefab("guide/prefab/guideblackcurtainpanel", "GuideBlackCurtainPanel", ghost, Container);

			this.blackCurtainPanel = ghost.AsPrefab();
		}

		protected override void DoUnload()
		{
			if (INS == this)
			{
				INS = null;
			}
		}
	}
}
