/*
 * Pop-up view for server selection. On load it instantiates the panel prefab, binds it to the view
 * data and registers click handlers filtered by element name. CloseBtn closes the pop-up. TabItem
 * passes the tab's MinIndex to the presenter. ServerEntry stores the chosen entry and then closes.
 * Pause and continue hide and show the loaded panel.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MGameEntry.View
{
    using Presenter = SelectServerPresenter;

    internal class SelectServerView : BasicPopView<Presenter>
    {
        [Inject(false)]
        SelectServerViewData mViewData;

        UnityEngine.GameObject mPanel;

        public SelectServerView()
        {
        }

        protected override void DoPopContinue()
        {
            // Assumes DoPopLoad has already set mPanel.
            mPanel.SetActive(true);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnter(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoPopLoad(params object[] args)
        {
            ResGhost mGhost = NewResGhost();
            // The prefab is loaded into Container with a resource ghost, and the resulting
            // instance becomes mPanel.
            yield return ResService.LoadPrefab("gameentry/prefab/selectserverpanel", "SelectServerPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<SelectServerPanel>().BindData(mViewData);

            ((FF.Event.EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() => Close(), 0, false)).Filter(element => element.ElementName == "CloseBtn");

            ((FF.Event.EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((element) =>
            {
                // The data comes from SelectServerTabItem.BindData, which stores the tab view data
                // on the element.
                Presenter.SelectTab((int)element.GetData<SelectServerTabViewData>().MinIndex);
            }, 0, false)).Filter(element => element.ElementName == "TabItem");

            ((FF.Event.EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((element) =>
            {
                // The entry is stored before Close so the selection is kept after the pop-up goes
                // away.
                Presenter.SelectEntry((GameEntry)element.GetData<SelectServerEntryViewData>().Entry);
                Close();
            }, 0, false)).Filter(element => element.ElementName == "ServerEntry");
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }
        protected override void DoUnload()
        {
        }
    }
}
