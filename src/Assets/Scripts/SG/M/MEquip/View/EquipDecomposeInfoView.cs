/*
 * Shows the decompose confirmation popup. DoPopLoad loads the panel prefab, has the presenter
 * compute the award preview, then binds the view data and registers the buttons. DecomposeBtn runs
 * the decompose and then closes. CancelBtn and CloseBtn only close, so nothing is decomposed.
 * Pause and continue toggle the panel assigned in DoPopLoad.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using FF.IOC.Injection;
using Assets.Src.SG.M.MEquip.Domain;
using Worker = FF.Worker;
using Item = Assets.Src.Core.Framework.Domain.Item;


namespace Assets.Src.SG.M.MEquip.View {
    class EquipDecomposeInfoView : BasicPopView<EquipDecomposeInfoPresenter> {

        [Inject(false)]
        private EquipDecomposeInfoViewData viewData;
                
        /// <summary>
        /// Null until DoPopLoad assigns it, so the pause and continue handlers need loading to have
        /// finished.
        /// </summary>
        private GameObject equipDecomposeInfoPanel;

        protected override void DoPopContinue() {
            equipDecomposeInfoPanel.SetActive(true);
        }

        protected override void DoPopPause() {
            equipDecomposeInfoPanel.SetActive(false);
        }

        protected override IEnumerator<Worker.Yieldable> DoEnter(object[] args) {
            yield return Container.Appear(AppearType.NONE);

        }

        protected override IEnumerator<Worker.Yieldable> DoExit() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Worker.Yieldable> DoPopLoad(object[] args) {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("equip/prefab/equipdecomposeinfopanel", "EquipDecomposeInfoPanel", ghost, Container, true);
            equipDecomposeInfoPanel = ghost.AsPrefab();
            
            // Here the presenter fills the data before the panel is bound, the reverse of the
            // other views. args[0] must be a List<Item> and args[1] the equip-mode flag.
            Presenter.UpdateInfo((List<Item>)args[0], (bool)args[1]);
            EquipDecomposeInfoPanel panel = equipDecomposeInfoPanel.GetComponent<EquipDecomposeInfoPanel>();
            panel.BindData(viewData);
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    // The decompose is sent before Close, so it uses the list that UpdateInfo
                    // stored.
                    Presenter.Decompose();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "DecomposeBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "CancelBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "CloseBtn";
            });
        }

        protected override void DoUnload() {
        }
    }
}
