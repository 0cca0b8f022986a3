/*
 * Shows a confirmation popup that runs a caller-supplied action only after the user types a fixed
 * word into a bound input. DoPopLoad loads the panel prefab under Container, binds the injected
 * LegionDismissViewData to it, and registers click handlers filtered by element name. The confirm
 * handler reads the same view data that the panel writes into. Enter and exit just animate
 * Container, and pause and continue toggle the loaded panel.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System.Collections.Generic;
    using global::System;
    using UnityEngine.EventSystems;
    using UnityEngine;
    #endregion

    class LegionDismissView : BasicPopView<LegionDismissPresenter>
    {
        /// <summary>
        /// Off, so the view closes only through CloseBtn or a confirmed SureBtn.
        /// </summary>
        protected override Boolean ClickToClose { get { return false; } }

        [Inject(false)]
        LegionDismissViewData mLDVD;
        [Inject(false)]
        private FloatService mFS;

        protected override void DoPopContinue()
        {
            legionDismissPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionDismissPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// Set in DoPopLoad; DoPopPause and DoPopContinue assume the load has already run.
        /// </summary>
        GameObject legionDismissPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("legion/prefab/legiondismisspanel", "LegionDismissPanel", ghost, Container);
            legionDismissPanel = ghost.AsPrefab();

            LegionDismissPanel panel = legionDismissPanel.GetComponent<LegionDismissPanel>();
            panel.BindData(mLDVD);
            //确认
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // The match is exact and case-sensitive: "ok" or "OK " falls through to the
                // floating tip.
                if (mLDVD.Input.Value == "OK")
                {
                    ((Action)args[0])();
                    this.Close();
                }
                else
                {
                    mFS.Float("LEGION_LEGIONDISMISSVIEW_TIPS".GetLan());
                }
                return;
            }).Filter((catcher) => catcher.ElementName == "SureBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Close();
                return;
            }).Filter((catcher) => catcher.ElementName == "CloseBtn");
        }

        protected override void DoUnload()
        {
        }
    }
}
