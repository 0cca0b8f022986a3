/*
 * Shows a popup of details for one chip, passed as a Goods in the first argument. DoPopLoad loads
 * the panel prefab under Container and binds the injected view data to it. It then has the
 * presenter fill that data and registers four click handlers, each picked by element name. Pause
 * and continue only show or hide the loaded panel, so they rely on DoPopLoad having run first.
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
    class ChipCheckdInfoView : BasicPopView<ChipCheckdInfoPresenter> {

        /// <summary>
        /// The panel is bound to this object before the presenter's UpdateInfo runs, so the values
        /// the presenter sets are expected to reach the panel through it.
        /// </summary>
        [Inject(false)]
        private ChipCheckdInfoViewData viewData;

        /// <summary>
        /// Null until DoPopLoad assigns the loaded prefab, so DoPopPause and DoPopContinue must not
        /// run before loading finishes.
        /// </summary>
        private GameObject chipCheckdInfoPanel;
        
        protected override void DoPopContinue() {
            chipCheckdInfoPanel.SetActive(true);
        }

        protected override void DoPopPause() {
            chipCheckdInfoPanel.SetActive(false);
        }

        protected override IEnumerator<Worker.Yieldable> DoEnter(object[] args) {
            yield return Container.Appear(AppearType.NONE);

        }

        protected override IEnumerator<Worker.Yieldable> DoExit() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Worker.Yieldable> DoPopLoad(object[] args) {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("equip/prefab/chipcheckedpanel", "ChipCheckedPanel", ghost, Container, true);
            chipCheckdInfoPanel = ghost.AsPrefab();
            ChipCheckdInfoPanel panel = chipCheckdInfoPanel.GetComponent<ChipCheckdInfoPanel>();
            panel.BindData(viewData);
            // The caller must pass a Goods as args[0]; any other type makes this cast throw
            // InvalidCastException.
            Presenter.UpdateInfo(
                (Goods)args[0]
            );
            // Each AddHandler registers on the shared onClick event, and its Filter limits the
            // handler to clicks whose catcher has the given ElementName.
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.Compose();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "ComposeBtn";
            });
            // Unlike the compose and gain handlers, this one closes the view before calling the
            // presenter.
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Close();
                    Presenter.DecomposeChip();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "DecomposeBtn";
            });
            UIEvent.onClick.AddHandler(
                delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) {
                    Presenter.GainChip();
                    Close();
                }
            ).Filter(delegate(UIVisualElement catcher) {
                return catcher.ElementName == "GainBtn";
            });
            // Closing only, with no presenter call, so this button leaves the chip unchanged.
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
