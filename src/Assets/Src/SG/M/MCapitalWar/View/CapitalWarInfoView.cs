/*
 * Hosts the capital war info popup. On load it instantiates the info panel prefab under the
 * container, binds the shared view data, and has the presenter fill it for the item ID passed as
 * the first argument. Click handlers filtered by element name close the popup, switch between the
 * attack and defend rankings, or request more rank data. Pausing and continuing the popup hide and
 * show the panel.
 */
namespace Assets.Src.SG.M.MCapitalWar.View
{
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    internal class CapitalWarInfoView : BasicPopView<CapitalWarInfoPresenter>
    {
        [Inject(false)]
        private CapitalWarInfoViewData viewData;
        /// <summary>
        /// Assigned in DoPopLoad; DoEnter, DoPopPause and DoPopContinue assume it is already set.
        /// </summary>
        private GameObject infoPanel;

        protected override void DoPopContinue()
        {
            this.infoPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            this.infoPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(params object[] args)
        {
            this.infoPanel.SetActive(true);
            yield return this.Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return this.Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
        {
            ResGhost ghost = this.NewResGhost();
            yield return ResService.LoadPrefab("capitalwar/prefab/capitalwarinfopanel", "CapitalWarInfoPanel", ghost, this.Container, true);
            this.infoPanel = ghost.AsPrefab();
            CapitalWarInfoPanel controller = this.infoPanel.GetComponent<CapitalWarInfoPanel>();
            controller.BindData(this.viewData);
            // args[0] must be a boxed int item ID, otherwise the cast throws.
            this.Presenter.UpdateInfo((int) args[0]);
            this.UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                this.Close();
            }, 0, false).Filter(catcher => catcher.ElementName == "CloseBtn");
            this.UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                // CellItem selects the attack ranking; a repeated click on the already selected
                // tab does nothing, so the list is not cleared and re-requested.
                if (!this.viewData.Attack)
                {
                    this.viewData.Attack.Value = true;
                    // Attack is changed before GetRank because the presenter reads it to pick the
                    // rank type.
                    this.Presenter.GetRank();
                }
            }, 0, false).Filter(catcher => catcher.ElementName == "CellItem");
            // CellItem1 mirrors the handler above for the defend ranking.
            this.UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                if (this.viewData.Attack)
                {
                    this.viewData.Attack.Value = false;
                    this.Presenter.GetRank();
                }
            }, 0, false).Filter(catcher => catcher.ElementName == "CellItem1");
            this.UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                // NextBtn requests more data for the current ranking without clearing it.
                this.Presenter.LoadRank();
            }, 0, false).Filter(catcher => catcher.ElementName == "NextBtn");
        }

        protected override void DoUnload()
        {
        }

        protected override bool ClickToClose
        {
            get
            {
                // Returns false, so the popup is closed through the CloseBtn handler registered in
                // DoPopLoad.
                return false;
            }
        }
    }
}
