/*
 * Campaign panel view and its view data. Loading puts the campaign panel prefab into the
 * container, binds it to the injected view data, and sends clicks on chapter elements to the
 * presenter. Enter, pause and continue switch the panel's active state, and exit hides the
 * container. The view data builds a localized title, a one-tab bar, an empty chapter list,
 * resource display values and a description.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Common;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.SG.M.MCampaign;
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using FF.Event;
using FF.Event.Observable;
using Assets.Src.SG.M.MResources;

namespace Assets.Src.SG.M.MCampaign{
    class CampaignView : BasicPanelView<CampaignPresenter> {
        #region ioc
        [Inject(false)]
        private CampaignViewData mViewData;
        #endregion

        private GameObject mPanel;

        protected override ObsVal<string> PanelTitle {
            get { return mViewData.Title; }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel (object[] args) {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("campaign/prefab/campaignpanel",
                "CampaignPanel", mGhost, Container, true);
            // mPanel is assigned here and used by enter, pause and continue, so those need the
            // panel to be loaded first.
            mPanel = mGhost.AsPrefab();
            CampaignPanel panel = mPanel.GetComponent<CampaignPanel>();
            panel.BindData(mViewData);

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) => {
                // Only elements named CampaignChapterPanel get through the filter, and this cast
                // expects their Data to be a CampaignChapterViewData.
                Presenter.OpenChapter((CampaignChapterViewData)catcher.Data);
            })).Filter((catcher) => catcher.ElementName == "CampaignChapterPanel");
        }

        protected override void DoUnloadPanel () {
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
            mPanel.SetActive(true);
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel() {
            yield return Container.Disappear();
        }

        /// <summary>
        /// Pausing only deactivates the panel object; continuing reactivates it without reloading.
        /// </summary>
        protected override void DoPausePanel() {
            mPanel.SetActive(false);
        }

        protected override void DoContinuePanel() {
            mPanel.SetActive(true);
        }
    }

    class CampaignViewData : BasicPanelViewData {
        protected override void Init() {
            base.Init();
            Title.Value = (string)Local.Ins["CAMPAIGN_VIEW_TITLE"];

            Tabbar = NewData<TabbarViewData>();
            // Holds one localized title, so the bar gets exactly one tab.
            List<string> tabTitles = new List<string>() {
                (string)Local.Ins["CAMPAIGN_VIEW_TABBAR_TITLE"]
            };
            foreach (string tabTitle in tabTitles) {
                Tabbar.AddTab(tabTitle, true);
            }

            // Starts empty; the bound panel shows its entries, and clicks on them carry
            // CampaignChapterViewData.
            ChapterList = NewData<ListViewData<CampaignChapterViewData>>();

            ResVd = NewData<ResourceViewData>();
            // Starts as an empty string.
            ResNumStr = NewVal(string.Empty);

            Desc = NewVal(CommonExtensions.GetLan("CAMPAIGN_VIEW_DESC"));
        }

        public ListViewData<CampaignChapterViewData> ChapterList { get; private set; }

        public TabbarViewData Tabbar { get; private set; }

        public ResourceViewData ResVd { get; private set; }
        public ObsVal<string> ResNumStr { get; private set; }

        public ObsVal<string> Desc { get; private set; }
    }
}
