/*
 * Shows the guide's skip button. DoLoad loads the skip panel prefab into the container, keeps its
 * instance, and routes clicks on the element named "SkipBtn" to the presenter's Skip. Pause and
 * continue hide and show that panel, while enter and exit run the container's appear and
 * disappear.
 */
using FF.IOC.Injection;
using Assets.Src.SG;
using Assets.Src.SG.Server;
using FF.Event;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MGuide.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideSkipView : BasicView<GuideSkipPresenter>
	{
		[Inject(false)]
		private ResService mResService;

		private GameObject guideSkipPanel;

		public GuideSkipView()
		{

		}	

		protected override void DoContinue()
		{
			// Depends on DoLoad having set guideSkipPanel first.
			this.guideSkipPanel.SetActive(true);
		}

		protected override void DoPause()
		{
			this.guideSkipPanel.SetActive(false);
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
			yield return mResService.LoadPrefab("guide/prefab/guideskippanel", "GuideSkipPanel", ghost, Container);


			/**
			 * 
			 * 处理事件
			 * 
			 */
			this.guideSkipPanel = ghost.AsPrefab ();


			// The handler listens to the global UIEvent.onClick and filters by element name alone,
			// so any catcher named SkipBtn triggers Skip.
			UIEvent.onClick.AddHandler ((catcher,eventData) => 
				{
                  this.Presenter.Skip();
				
				}).Filter (catcher =>
				{
					return catcher.ElementName=="SkipBtn";
				});


		}

		protected override void DoUnload()
		{
			
		} 	



	}
}
