/*
 * Shows one legion's details in a pop-up. Loading fills the view data from the RankItem passed as
 * the first argument, binds the prefab's panel to that data and wires two buttons. Pausing and
 * continuing only toggle the loaded panel's visibility, while entering and leaving go through the
 * container's appear and disappear.
 */
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using UnityEngine.UI;
using FF.Event;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MCommon.ScrollView;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MBuilding;



namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCheckView : BasicPopView<LegionCheckPresenter>
    {
        [Inject]
        private LegionCheckViewData mLCVD;
        


        public LegionCheckView()
        {
           
        }

       

        private GameObject legionCheckPanel;

      
        /// <summary>
        /// legionCheckPanel is assigned only in DoPopLoad, so these toggles expect loading to have
        /// finished.
        /// </summary>
        protected override void DoPopContinue()
        {
            legionCheckPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionCheckPanel.SetActive(false);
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
            yield return this.ResService.LoadPrefab("legion/prefab/legioncheckpanel", "LegionCheckPanel", ghost, Container, true);
            legionCheckPanel = ghost.AsPrefab();
            

            // args[0] must be a RankItem. The view data is filled before BindData, so the panel
            // binds to values that are already populated.
            Presenter.UpdateInfo((RankItem)args[0]);

            var panel = legionCheckPanel.GetComponent<LegionCheckPanel>();
            panel.BindData(mLCVD);

            // Handlers are matched by element name. Apply sends the request, and Close runs as
            // soon as ApplyLegion returns.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.ApplyLegion();
                Close();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "ApplyBtn";
            });

            // CloseBtn only closes the pop-up; nothing is sent.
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
