/*
 * Popup view for building info. It loads the info panel prefab into its container and binds it to
 * the shared BuildingInfoViewData. It shows or hides the panel when the popup is continued or
 * paused, and routes clicks on item grids to the presenter to open item tips.
 */
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingInfoView : BasicPopView<BuildingInfoPresenter>
    {
        [Inject]
        BuildingInfoViewData mBuildingInfoViewData;

        /// <summary>
        /// This is assigned only in DoPopLoad, so pause and continue expect loading to have
        /// finished.
        /// </summary>
        GameObject buildingInfoPanel;

        protected override void DoPopContinue()
        {
            buildingInfoPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            buildingInfoPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("building/prefab/buildinginfopanel", "BuildingInfoPanel", ghost, Container, true);
            buildingInfoPanel = ghost.AsPrefab();
            var panel = buildingInfoPanel.GetComponent<BuildingInfoPanel>();
            panel.BindData(mBuildingInfoViewData);

            // The filter keeps only clicks whose catcher element name is "ItemGrid", and the
            // handler reads the item id from that element's ItemGridViewData.
            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().ItemID.Value);
                })
                .Filter(catcher =>
                {
                    return catcher.ElementName == "ItemGrid";
                });
        }
        protected override void DoUnload()
        {
        }
    }
}
