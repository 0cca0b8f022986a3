/*
 * Popup that shows the activity ranking. DoPopLoad loads the panel prefab under Container, binds
 * the panel to the ranking view data and wires the close button. It reads no args and makes no
 * presenter call, because the rows come through the member-changed event. Enter and exit animate
 * Container, and pausing or resuming toggles the panel.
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

    class LegionActiveRankView : BasicPopView<LegionActiveRankPresenter>
    {

        [InjectAttribute(false)]
        LegionActiveRankViewData mLARVD;

        GameObject legionActiveRankPanel;

        protected override void DoPopContinue()
        {
            // Depends on DoPopLoad having already set legionActiveRankPanel.
            legionActiveRankPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionActiveRankPanel.SetActive(false);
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
            yield return ResService.LoadPrefab("legionwelfare/prefab/legionactiverankpanel", "LegionActiveRankPanel", ghost, Container);
            legionActiveRankPanel = ghost.AsPrefab();


            LegionActiveRankPanel panel = legionActiveRankPanel.GetComponent<LegionActiveRankPanel>();
            panel.BindData(mLARVD);

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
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
