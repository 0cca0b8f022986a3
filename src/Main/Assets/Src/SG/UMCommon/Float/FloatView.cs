/*
 * Shows a floating message that rises, fades and closes itself. DoLoad loads the FloatPanel
 * prefab, has the presenter copy the FloatInfo in args[0] into the shared FloatViewData, and binds
 * the panel to it. DoEnter then starts the animation alongside the container's appearance, and
 * pause and continue hide and show the panel.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Float.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using DG.Tweening;
using FF.IOC.Injection;
using global::System;
using global::System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Float
{
    class FloatView : BasicView<FloatPresenter>
    {
        [Inject(false)]
        private FloatViewData mFVD;

        [Inject(false)]
        private ResService mResService;

        private GameObject floatPanel;

        public FloatView() : base()
        {
        }

        /// <summary>
        /// Returning false keeps interaction unblocked while the float enters or exits.
        /// </summary>
        protected override bool BlockInteractionOnInOut
        {
            get { return false; }
        }

        protected override void DoContinue()
        {
            floatPanel.SetActive(true);
        }

        protected override void DoPause()
        {
            floatPanel.SetActive(false);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnter(object[] args)
        {
            floatPanel.SetActive(true);

            // The animation runs as its own job, so entering does not wait for it; the view closes
            // about 1.5 seconds later.
            DoAnime().RunAsJob();

            yield return Container.Appear();
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return mResService.LoadPrefab("common/prefab/floatpanel", "FloatPanel", ghost, Container, true);
            floatPanel = ghost.AsPrefab();

            // UpdateInfo runs before BindData, so the panel binds to values already set for this
            // message.
            Presenter.UpdateInfo((FloatInfo)args[0]);

            var panel = floatPanel.GetComponent<FloatPanel>();
            panel.BindData(mFVD);
        }

        protected override void DoUnload()
        {
        }

        private IEnumerator<FF.Worker.Yieldable> DoAnime()
        {
            yield return FF.Worker.Jobs.WaitSecond(0.5f);

            
            var pos = floatPanel.GetRectTrans().localPosition;
            // The panel, which needs a CanvasGroup, moves 150 units above its local position and
            // fades out over one second, matching the following wait before Close.
            pos.y += 150;
            floatPanel.GetRectTrans().DOLocalMove(pos, 1);
            floatPanel.GetComponent<CanvasGroup>().DOFade(0f, 1);

            yield return FF.Worker.Jobs.WaitSecond(1);

            

            Close();
        }
    }
}
