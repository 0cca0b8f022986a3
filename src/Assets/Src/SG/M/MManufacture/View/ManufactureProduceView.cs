/*
 * Shows the produce popup. On load, it creates the panel prefab inside the container, binds the
 * shared view data to it, and registers click handlers. CloseBtn only closes the popup, while
 * SureBtn first asks the presenter to produce and then closes it. Pausing and resuming the popup
 * hide and show the panel instead of reloading it.
 */
using Assets.Src.SG;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using FF.Event;
using Assets.Src.Core.Framework.Domain;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.SG.M.MManufacture.Visual;
using Assets.Src.SG.M.MManufacture;

namespace Assets.Src.SG.M.MManufacture.View
{
	internal class ManufactureProduceView : BasicPopView<ManufactureProducePresenter>
	{
       #region injection
       
       [Inject(false)]
       private ManufactureProduceVD mViewData = null;
       
       #endregion
       
       #region widget
       
       private UnityEngine.GameObject manufactureProducePanel;
       
       #endregion


		protected override void DoPopContinue()
		{
           manufactureProducePanel.SetActive(true);
		}
		
		protected override IEnumerator<Yieldable> DoEnter(params object[] args)
		{
			yield return Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return Container.Disappear();
		}   

		protected override IEnumerator<Yieldable> DoPopLoad (params object[] args)
		{
           ResGhost ghost = NewResGhost();
           yield return ResService.LoadPrefab("manufacture/prefab/manufactureproducepanel", "ManufactureProducePanel", ghost, Container, true);
           manufactureProducePanel = ghost.AsPrefab();
           // The panel binds the same injected ManufactureProduceVD that the presenter fills,
           // which is how presenter updates reach the widgets.
           manufactureProducePanel.GetComponent<ManufactureProducePanel>().BindData(mViewData);
           
			((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
			{
				Close();
			})).Filter(catcher => catcher.ElementName == "CloseBtn");
			
           ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler (() => 
               {
                   // Produce runs before Close, so the slider value is read while the view is
                   // still open.
                   Presenter.Produce();
                   Close();
               })).Filter(i => i.ElementName == "SureBtn");
		}

		protected override void DoPopPause ()
		{
           // Only hides the panel, so DoPopContinue can show the loaded prefab again.
           manufactureProducePanel.SetActive(false);
		}
		protected override void DoUnload()
		{
		}
	}
}
