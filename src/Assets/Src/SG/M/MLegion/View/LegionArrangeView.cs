/*
 * Shows a popup for assigning a legion position to one member. DoPopLoad loads the panel prefab
 * into the container, passes the member from args[0] to the presenter, and hands the injected view
 * data to the panel component. It then registers click handlers that call Presenter.Appoint with a
 * position or close the popup. DoPopPause and DoPopContinue hide and show the loaded panel, so
 * they depend on DoPopLoad having run first.
 */
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;
using FF.Event;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.ScrollView;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionArrangeView : BasicPopView<LegionArrangePresenter>
    {
        [Inject]
        private LegionArrangeViewData mLAVD;
        /// <summary>
        /// Assigned only in DoPopLoad; it stays null until the prefab load completes.
        /// </summary>
        private GameObject legionArrangePanel;

        public LegionArrangeView()
        {
            
        }

        protected override bool ClickToClose
        {
            get { return true; }
        }

        protected override void DoPopContinue()
        {
            legionArrangePanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionArrangePanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

       

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            // The loaded prefab is read from the ghost on the next line, so that read must come
            // after this yield.
            yield return this.ResService.LoadPrefab("legion/prefab/legionarrangepanel", "LegionArrangePanel", ghost, Container, true);
            legionArrangePanel = ghost.AsPrefab();
            
            
            // args[0] must be a LegionMember; an empty args array or a different type throws here
            // before any handler is registered.
            Presenter.UpdateInfo((LegionMember)args[0]);
            var panel = legionArrangePanel.GetComponent<LegionArrangePanel>();
            // The panel receives the same injected LegionArrangeViewData instance that this view
            // holds.
            panel.BindData(mLAVD);


            // Each handler is narrowed by a filter on ElementName, so only a click on its button
            // runs it: JobBtn1 appoints vice chief, JobBtn2 captain and JobBtn3 elite.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Appoint(LegionPosition.VICE_CHIEF);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "JobBtn1";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Appoint(LegionPosition.CAPTAIN);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "JobBtn2";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Appoint(LegionPosition.ELITE);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "JobBtn3";
            });
            // A click on CloseBtn closes the popup.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Close();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "CloseBtn";
            });
           
        }

        /// <summary>
        /// Nothing is released here; the registered click handlers are not removed in this method.
        /// </summary>
        protected override void DoUnload()
        {
        }
    }
}
