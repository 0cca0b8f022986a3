/*
 * Runs the manufacture screen as a panel view. Loading instantiates a prefab under the container,
 * binds it to the injected view data, selects the tab given in args[1] and registers UI event
 * handlers that pass tab changes and button clicks to the presenter. Entering and exiting play the
 * container's appear and disappear, while pause and continue only switch the loaded panel on and
 * off. Because manufacturePanel is set during load, DoLoadPanel has to run before DoPausePanel or
 * DoContinuePanel is called. ManufactureViewData supplies the localized title and three tabs when
 * it is initialized.
 */
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event.Observable;
using FF.IOC.Injection;

using System.Collections.Generic;

using UnityEngine;

using WorkerEnumerator = System.Collections.Generic.IEnumerator<FF.Worker.Yieldable>;

namespace Assets.Src.SG.M.MManufacture.View
{
    internal class ManufactureView : BasicPanelView<ManufacturePresenter>
	{
		[Inject(false)]private ManufactureViewData mViewData;
        private GameObject manufacturePanel;

        #region 属性

        /// <summary>
        /// Returns the view data's observable title, which ManufactureViewData.Init fills from the
        /// localized title string.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        #endregion

        protected override void DoContinuePanel()
        {
            manufacturePanel.SetActive(true);
        }

        protected override WorkerEnumerator DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override WorkerEnumerator DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override WorkerEnumerator DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();
            // The yield waits for the prefab load to complete, so the ghost holds the instance by
            // the time AsPrefab is read on the next line.
            yield return ResService.LoadPrefab("manufacture/prefab/manufacturepanel", "ManufacturePanel", ghost, Container, true);
            manufacturePanel = ghost.AsPrefab();
            manufacturePanel.GetComponent<ProduceBuildingPanel>().BindData(mViewData);
            // args must have at least two elements and args[1] must be a boxed int, otherwise
            // indexing or the cast throws.
            Presenter.SelectTab((int)args[1]);
            UIEvent.onTabSelected.AddHandler((catcher, index)=> { Presenter.SelectTab(index); });

            // All four click handlers listen on the same onClick event, and each Filter lets a
            // handler run only for its own element name, so the clicked element decides which
            // presenter call is made and which view-data type is read from the catcher.
            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.ProduceGoods(catcher.GetData<ProductionItemViewData>()); })
            .Filter((catcher) => catcher.ElementName == "ProduceBtn");

            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.CancelProduce(catcher.GetData<ProducerTaskViewData>()); })
            .Filter((catcher) => catcher.ElementName == "CancelBtn");

            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.SpeedUpProduce(catcher.GetData<ProducerTaskViewData>()); })
            .Filter((catcher) => catcher.ElementName == "SpeedUpBtn");

            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.OpenCommonTipsView(catcher.GetData<MCommon.Grid.ItemGridViewData>()); })
            .Filter((catcher) => catcher.ElementName == "ItemGrid");
        }

        /// <summary>
        /// Hides the instance created in DoLoadPanel without unloading it, and DoContinuePanel
        /// shows it again.
        /// </summary>
        protected override void DoPausePanel()
        {
            manufacturePanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }

    internal class ManufactureViewData : ProduceBuildingViewData
    {
        protected override void Init()
        {
            base.Init();
            Title.Value = (string)Core.Common.Local.Ins["MANUFACTURE_TITLE"];
            List<string> tabList = new List<string>
            {
                (string)Core.Common.Local.Ins["MANUFACTURE_TAB_1"],
                (string)Core.Common.Local.Ins["MANUFACTURE_TAB_2"],
                (string)Core.Common.Local.Ins["MANUFACTURE_TAB_3"]
            };

            foreach (var tabName in tabList)
            {
                Tabbar.AddTab(tabName, true);
            }
        }
    }
}
