/*
 * Pop-up view for a campaign level challenge. DoPopLoad loads the panel prefab into the container
 * and binds it to the injected view data. It then passes the panel every formation point position
 * and wires three clicks, filtered by element name: CloseButton closes the view, HangUpButton
 * calls the presenter's OpenCampaignHangUp, and ChallengeButton calls its Challenge. Enter and
 * exit play the container's appear and disappear. Pause and continue hide and show the panel.
 */
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using SLua;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Assets.Src.SG.M.MCampaignMap.Challenge
{
    internal class CampaignMapChallengeView : BasicPopView<CampaignMapChallengePresenter>
    {
        [Inject(false)]
        private CampaignMapChallengeViewData mViewData;
        private GameObject mChallengePanel;

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return this.Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return this.Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = this.NewResGhost();
            // Loading is yielded so the prefab exists on the ghost before AsPrefab reads it on the
            // next line.
            yield return this.ResService.LoadPrefab("campaignmap/prefab/campaignmapchallengepanel", "CampaignMapChallengePanel", ghost, this.Container, true);
            this.mChallengePanel = ghost.AsPrefab();
            CampaignMapChallengePanel component = this.mChallengePanel.GetComponent<CampaignMapChallengePanel>();
            component.BindData(this.mViewData);
            // Runs after BindData because the panel creates its formation panel there, and
            // AddPointPos needs it.
            foreach (FormIndex index in CommonExtensions.GetValues<FormIndex>())
            {
                component.AddPointPos(index, (Vector3) this.mViewData.FormVD.GetPoint(index).PointPos);
            }
            ((EventFilter<UIVisualElement>) this.UIEvent.onClick.AddHandler(delegate {
                this.Close();
            }, 0, false)).Filter(delegate (UIVisualElement catcher) {
                return catcher.ElementName == "CloseButton";
            });
            ((EventFilter<UIVisualElement>) this.UIEvent.onClick.AddHandler(delegate {
                this.Presenter.OpenCampaignHangUp();
            }, 0, false)).Filter(delegate (UIVisualElement catcher) {
                return catcher.ElementName == "HangUpButton";
            });
            ((EventFilter<UIVisualElement>) this.UIEvent.onClick.AddHandler(delegate {
                this.Presenter.Challenge();
            }, 0, false)).Filter(delegate (UIVisualElement catcher) {
                return catcher.ElementName == "ChallengeButton";
            });
        }

        protected override void DoPopPause()
        {
            this.mChallengePanel.SetActive(false);
        }

        protected override void DoPopContinue()
        {
            this.mChallengePanel.SetActive(true);
        }

        protected override void DoUnload()
        {
        }
    }
}
