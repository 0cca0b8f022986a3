/*
 * Asks the player to confirm skipping the guide and, on confirm, calls the guide service's Skip.
 * The opened flag keeps repeated Skip calls from stacking confirm boxes; it resets when a view
 * with code "TOP_CONFIRM" closes, through a handler added each time the view activates.
 */
using  System;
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
using Assets.Src.Core.Common;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideSkipPresenter : Presenter
	{
		[Inject(false)]
		private GuideService mGS;


		[Inject(false)]
		private SystemEventGroup mSEG;
	

		private bool opened = false;


		public void Skip()
		{
			if(false == this.opened)
			{
				Action callback = () =>
				{
					this.mGS.Skip();
				};
				ViewFacade.OpenTopConfirmBox((String)Local.Ins["COMMON_GUIDE_SKIP_INFO"], callback, null, true);

				this.opened = true;
			}

		}




		public override void OnViewActivate()
		{
			base.OnViewActivate();

			mSEG.onViewClosed.AddHandler(()=>
				{
					this.opened = false;
				}).Filter((source,viewCode,viewID)=>
				{
					return viewCode=="TOP_CONFIRM";
				});
		}
	   
	}

}
