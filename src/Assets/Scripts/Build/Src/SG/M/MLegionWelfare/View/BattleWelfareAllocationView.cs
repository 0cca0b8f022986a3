/*
 * Popup shell for the allocation list. DoPopLoad loads the panel prefab into Container, hands the
 * item ID from args[0] to the presenter, and binds the panel to the view data that the presenter
 * fills. It then registers click handlers that are filtered by element name. Enter and exit play
 * Container's appear and disappear animations, and pausing or resuming the popup hides or shows
 * the panel.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MLegion.View;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;
    using global::System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    class BattleWelfareAllocationView : BasicPopView<BattleWelfareAllocationPresenter>
    {

        [InjectAttribute(false)]
        BattleWelfareAllocationViewData mBWAVD;

        GameObject battleWelfareAllocationPanel;

        protected override void DoPopContinue()
        {
            battleWelfareAllocationPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            battleWelfareAllocationPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            // Waits until the prefab is loaded into the ghost; battleWelfareAllocationPanel is set
            // only after this, so DoPopPause and DoPopContinue depend on the load having finished.
            yield return ResService.LoadPrefab("legionwelfare/prefab/battlewelfareallocationpanel", "BattleWelfareAllocationPanel", ghost, Container);
            battleWelfareAllocationPanel = ghost.AsPrefab();

            // args[0] must be a boxed int item ID; any other type makes this cast throw.
            Presenter.UpdateInfo((int)args[0]);

            BattleWelfareAllocationPanel panel = battleWelfareAllocationPanel.GetComponent<BattleWelfareAllocationPanel>();
            panel.BindData(mBWAVD);

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // The clicked row carries its LegionMemberItemViewData, whose Item was set by the
                // presenter's refresh lambda.
                var data = (LegionMemberItemViewData)catcher.Data;
                Presenter.Allocation(data.Item);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "AllocationBtn";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Closes without allocating anything.
                Close();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "CloseBtn";
            });
        }

        protected override void DoUnload()
        {
        }
    }
}
