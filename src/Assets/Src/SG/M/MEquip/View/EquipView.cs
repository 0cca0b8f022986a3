/*
 * Opens the main equipment screen as a basic panel backed by EquipPresenter. DoLoadPanel loads the
 * equipment prefab into the container, binds its EquipPanel to the injected view data, and asks
 * the presenter to show the equipment for the id in args[0]. It then registers UI handlers for
 * drag switching, the arrow buttons, info, explore, storage and equipment-slot clicks. Enter and
 * exit play the container's appear and disappear animations. Pause and continue hide and show the
 * loaded prefab object.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipView : BasicPanelView<EquipPresenter>
    {
        [Inject(false)]
        private EquipViewData viewData;

        /// <summary>
        /// Set only in DoLoadPanel, so pause and continue rely on the panel having loaded first.
        /// </summary>
        private GameObject equipPanel;


        protected override ObsVal<string> PanelTitle
        {
            get { return viewData.Title; }
        }

        protected override void DoContinuePanel()
        {
            equipPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            equipPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("equip/prefab/equippanel", "EquipPanel", ghost, Container);
            equipPanel = ghost.AsPrefab();
            var panel = equipPanel.GetComponent<EquipPanel>();
            panel.BindData(viewData);

            // The panel is bound to viewData before the presenter is asked to fill it. args[0]
            // must be a boxed int, or the cast throws.
            Presenter.UpdateEquip((int) args[0]);

            // == listen ui event ==
            UIEvent.onDrag2Switch.AddHandler((catcher, left) =>
            {
                // A drag with left set to true calls RightChoose, and any other drag calls
                // LeftChoose.
                if (left)
                {
                    Presenter.RightChoose();
                }
                else
                {
                    Presenter.LeftChoose();
                }
            });
            // Each click handler is narrowed by Filter to catchers with one element name, so
            // several handlers can share the single onClick event.
            UIEvent.onClick.AddHandler((catcher, eventData) => Presenter.LeftChoose())
                .Filter(catcher => catcher.ElementName == "LeftBtn");
            UIEvent.onClick.AddHandler((catcher, eventData) => Presenter.RightChoose())
                .Filter(catcher => catcher.ElementName == "RightBtn");

            UIEvent.onClick.AddHandler(
                (catcher, eventData) => { ViewFacade.OpenDesc((string) Local.Ins["EQUIP_EQUIPVIEW_INFO"]); })
                .Filter(catcher => catcher.ElementName == "InfoBtn");
            UIEvent.onClick.AddHandler((catcher, eventData) => Presenter.OpenEquipCampaign())
                .Filter(catcher => catcher.ElementName == "ExplorerBtn");
            UIEvent.onClick.AddHandler((catcher, eventData) => ViewFacade.OpenEquipStorage())
                .Filter(catcher => catcher.ElementName == "StoreBtn");

            // EquipItem.BindData gives its catcher the name "EquipItem" and stores
            // EquipItemViewData in Data, so this cast matches what that method stores.
            UIEvent.onClick.AddHandler((catcher, eventData) => Presenter.CheckEquip((EquipItemViewData) catcher.Data))
                .Filter(catcher => catcher.ElementName == "EquipItem");
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
