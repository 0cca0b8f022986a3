/*
 * Hosts the helper-selection panel. It loads the prefab into the container, binds the shared view
 * data to the panel component and maps five named clicks to presenter calls. Pause and continue
 * only toggle the loaded object's active state. Enter and exit play the container's appear and
 * disappear transitions.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
namespace Assets.Src.SG.M.MEscort.View.SelectHelp
{
    class EscortSelectHelpView : BasicPanelView<EscortSelectHelpPresenter>
    {
        [Inject(false)]
        EscortSelectHelpViewData mViewData;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        /// <summary>
        /// Assigned during load; pause and continue need it to be set.
        /// </summary>
        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("escort/prefab/escortselecthelppanel", "EscortSelectHelpPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();

            mPanel.GetComponent<EscortSelectHelpPanel>().BindData(mViewData);

            AddUIClickHandler("GetMoreBtn", () => { Presenter.GetMoreHelper(); });
            AddUIClickHandler("SelectHelpBtn", () => { Presenter.SelectHelp(); });
            // DetailBtn and EscortHelperPanel belong to list entries. Their handlers read the
            // entry's view data from the clicked element and pass it to the presenter.
            AddUIClickHandler("DetailBtn", (UIVisualElement e) => { Presenter.CheckHelper(e.GetData<EscortHelperViewData>()); });
            AddUIClickHandler("EscortHelperPanel", (UIVisualElement e) => { Presenter.SelectHelper(e.GetData<EscortHelperViewData>()); });
            // RefreshBtn clears the helper set and reloads from a count of zero, whereas
            // GetMoreBtn keeps what is already loaded.
            AddUIClickHandler("RefreshBtn", () => { Presenter.Refresh(); });
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
