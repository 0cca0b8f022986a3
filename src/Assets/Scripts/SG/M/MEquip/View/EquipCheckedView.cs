/*
 * Shows a popup of one equip's details and routes its buttons to EquipCheckedPresenter. DoPopLoad
 * loads the panel prefab under Container, binds the view data, then passes the three arguments to
 * UpdateInfo. Pause and continue toggle the panel loaded there. Most buttons run a presenter
 * action and then close. The strength and star buttons only call ImproveEquip, which closes the
 * view itself.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MEquip.Domain;
using FF.IOC.Injection;
using Worker = FF.Worker;


namespace Assets.Src.SG.M.MEquip.View
{
    class EquipCheckedView : BasicPopView<EquipCheckedPresenter>
    {
        [Inject(false)]
        private EquipCheckedViewData viewData;

        /// <summary>
        /// Null until DoPopLoad assigns it, so DoPopPause and DoPopContinue depend on loading
        /// having finished.
        /// </summary>
        private GameObject equipCheckdPanel;
        
        protected override void DoPopContinue()
        {
            equipCheckdPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            equipCheckdPanel.SetActive(false);
        }

        protected override IEnumerator<Worker.Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);

        }

        protected override IEnumerator<Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Worker.Yieldable> DoPopLoad(object[] args) {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("equip/prefab/equipcheckedpanel", "EquipCheckedPanel", ghost, Container, true);
            equipCheckdPanel = ghost.AsPrefab();
            EquipCheckdPanel panel = equipCheckdPanel.GetComponent<EquipCheckdPanel>();
            panel.BindData(viewData);
            // The arguments must be an Equip, then canCompose, then putOn. A wrong type or a short
            // array throws at these casts.
            Presenter.UpdateInfo(
                (Equip)args[0],
                (bool)args[1],
                (bool)args[2]
            );
            // The button named DecomposeBtn calls ComposeEquip, which opens the decompose preview
            // for this equip before this view closes.
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.ComposeEquip();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "DecomposeBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.PutOnEquip();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "PutBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.TakeOffEquip();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "TakeBtn";
            });
            // There is no Close here, because ImproveEquip opens the improve view and closes this
            // one through CloseView.
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.ImproveEquip(0);
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "StrengthBtn";
            });
            // Index 1 asks the improve view for star upgrading, while 0 above asks for
            // strengthening.
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.ImproveEquip(1);
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "UpgradeStarBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "CloseBtn";
            });
        }

        protected override void DoUnload()
        {
        }
    }
}
