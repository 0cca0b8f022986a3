/*
 * Popup view for the rob list. DoPopLoad loads the panel prefab under Container, binds it to the
 * injected BeRobbedViewData and routes clicks by element name either to closing or to the
 * presenter. Pause and continue only hide and show that panel, while enter and exit play the
 * Container's appear and disappear transitions.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MWorld.View
{
    class BeRobbedView : BasicPopView<BeRobbedPresenter>
    {
        [Inject(false)]
        BeRobbedViewData mViewData;

        UnityEngine.GameObject mBeRobbedPanel;

        public BeRobbedView()
        {

        }		

		protected override void DoPopContinue()
		{
            // mBeRobbedPanel is assigned in DoPopLoad, so this relies on the load having finished
            // first.
            mBeRobbedPanel.SetActive(true);			
		}

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }		

		protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
		{
			ResGhost ghost = NewResGhost();
			yield return ResService.LoadPrefab("world/prefab/berobbedpanel", "BeRobbedPanel", ghost, Container, true);
			mBeRobbedPanel = ghost.AsPrefab();

            // Binding hands the injected view data to the panel component on the loaded prefab.
            mBeRobbedPanel.GetComponent<BeRobbedPanel>().BindData(mViewData);

			// close
			UIEvent.onClick.AddHandler (() => {
				Close();
			}).Filter(catcher => catcher.ElementName == "CloseBtn");

			// get more detail
			UIEvent.onClick.AddHandler ((catcher, data) => {
                // Each InfoBtn sits in a list row; the cast turns that row's QT observable into
                // the QuestTask stored by UpdateQuestTask.
                Presenter.OpenInfoView((QuestTask)catcher.GetData<BeRobbedItemViewData>().QT);
			}).Filter(catcher => catcher.ElementName == "InfoBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OpenTroop();
            }).Filter(catcher => catcher.ElementName == "SetFormBtn");
        }

        protected override void DoPopPause()
        {
            mBeRobbedPanel.SetActive(false);    
        }

		protected override void DoUnload ()
		{ }       
    }
}
