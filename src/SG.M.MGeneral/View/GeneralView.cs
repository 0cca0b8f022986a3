/*
 * Drives the general list panel as a view over the injected GeneralViewData, while
 * GeneralPresenter handles every action. DoLoadPanel loads the panel prefab into Container and
 * binds the view data to its GeneralPanel component. It then selects the starting tab and
 * registers UI event handlers that pass tab changes and button clicks to the presenter, matching
 * buttons by element name. Pause and continue only toggle the loaded panel object. Enter and exit
 * play the container's appear and disappear transitions.
 */
using FF.Event.Observable;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

using FF.IOC.Injection;
using FF.Worker;

using Common = Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralView : BasicPanelView<GeneralPresenter>
    {
        /// <summary>
        /// Supplied by injection. PanelTitle reads its Title, so the field must be set before the
        /// title is requested.
        /// </summary>
        [Inject(false)]
        private GeneralViewData mGVD = null;

        /*Fields*/
        GameObject generalPanel = null;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mGVD.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            generalPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            generalPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// args[0] must be a boxed int naming the tab to select first; the cast throws if it is
        /// missing or of another type. The yield waits for the prefab load, and ghost.AsPrefab is
        /// read only after it completes.
        /// </summary>
        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("general/prefab/generalpanel", "GeneralPanel", ghost, Container);
            generalPanel = ghost.AsPrefab();
            var panel = generalPanel.GetComponent<GeneralPanel>();
            panel.BindData(mGVD);
            Presenter.SelectTab((int)args[0]);
            // This handler has no element-name filter, so every tab-selection event delivered here
            // passes its index to SelectTab.
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
            {
                Presenter.SelectTab(index);
            });
            // Each click handler below is paired with a Filter on ElementName, so only the element
            // with that exact name triggers its presenter call.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.HuntGeneral();
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "HuntBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // The clicked element carries a GeneralItemViewData. Its GenralItemID is cast to
                // int for the presenter, as in the promote and gain handlers.
                var data = catcher.GetData<GeneralItemViewData>();
                Presenter.RecruitGeneral((int)data.GenralItemID);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "ComposeBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                var data = catcher.GetData<GeneralItemViewData>();
                Presenter.PromoteGeneral((int)data.GenralItemID);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "PromoteBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                var data = catcher.GetData<GeneralItemViewData>();
                Presenter.GainChip((int)data.GenralItemID);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "GainBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Skill items carry an ItemGridViewData, and CheckSkill receives its LeftDesc cast
                // to string.
                var data = catcher.GetData<Assets.Src.SG.M.MCommon.Grid.ItemGridViewData>();
                Presenter.CheckSkill((string)data.LeftDesc);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "SkillItem";
            });
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
