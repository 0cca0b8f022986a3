/*
 * Shows the legion tech list. On load it places the tech panel prefab in the container, binds the
 * prefab to the injected view data and routes AddBtn clicks to the presenter with the tech's item
 * ID. Pause and continue only hide and show that prefab instance, while enter and exit run the
 * container's appear and disappear. LegionTechViewData creates the observable values the panel
 * binds to.
 */
#region

using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using JetBrains.Annotations;
using UnityEngine;

#endregion

namespace Assets.Src.SG.M.MLegionTech.View
{
    [UsedImplicitly]
    internal class LegionTechView : BasicPanelView<LegionTechPresenter>
    {
        [Inject(false)] private LegionTechViewData mLTVD;

        private GameObject legionTechPanel;

        /// <summary>
        /// Title is filled in LegionTechViewData.Init from a localisation key.
        /// </summary>
        protected override ObsVal<string> PanelTitle { get { return mLTVD.Title; } }

        #region Overrides of BasicView

        protected override void DoContinuePanel()
        {
            // legionTechPanel is assigned only in DoLoadPanel, so pause and continue rely on the
            // load having finished first.
            legionTechPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            legionTechPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("legiontech/prefab/legiontechpanel", "LegionTechPanel", ghost, Container, true);
            legionTechPanel = ghost.AsPrefab();
            var panel = legionTechPanel.GetComponent<LegionTechPanel>();
            panel.BindData(mLTVD);
            // The handler is added to the shared click event and filtered by element name, so it
            // runs only for catchers named AddBtn. Their Data is the LegionTechItemViewData that
            // LegionTechItem stores on them.
            UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                var vd = catcher.GetData<LegionTechItemViewData>();
                // The icon's ItemID is narrowed to int because CheckTech takes an int.
                Presenter.CheckTech((int) vd.Icon.ItemID);
            }).Filter(catcher => catcher.ElementName == "AddBtn");
        }

        protected override void DoUnloadPanel()
        {
        }

        #endregion
    }

    internal class LegionTechViewData : BasicPanelViewData
    {
        public LegionTechViewData()
        {
        }

        public ObsVal<string> LegionLevel { get; private set; }
        public ObsVal<string> Constructions { get; private set; }
        public ObsVal<string> Donate { get; private set; }
        public ListViewData<LegionTechItemViewData> TechItemList { get; private set; }

        #region Overrides of SGPanelViewData

        /// <summary>
        /// The observable fields are created here and not in the constructor, so they stay null
        /// until Init has run.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Title.Value = "LEGION_LEGIONTECHVIEW_TITLE".GetLan();
            LegionLevel = NewVal(string.Empty);
            Constructions = NewVal(string.Empty);
            Donate = NewVal(string.Empty);
            TechItemList = NewData<ListViewData<LegionTechItemViewData>>();
        }

        #endregion
    }
}
