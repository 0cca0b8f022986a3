/*
 * Pop-up view for creating a role. DoLoad loads the create-role panel prefab, binds it to
 * CreateRoleViewData, plays an open sound and routes clicks by element name to the presenter:
 * enter, random name, male, female and close. Pause and continue hide and show the loaded panel,
 * and enter and exit animate the container.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCreateRole{

    using UnityEngine;
    using FF.Worker;
    using FF.Event;
    using FF.IOC.Injection;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using Assets.Src.SG.Server.Enum;

    class CreateRoleView : BasicView<CreateRolePresenter>{

        [Inject(false)]
        CreateRoleViewData mViewData;

        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoLoad(object[] args){
            ResGhost mGhost = NewResGhost();

            yield return ResService.LoadPrefab("createrole/prefab/createrolepanel", "CreateRolePanel", mGhost, Container);

            mPanel = mGhost.AsPrefab();
            // Binding subscribes the panel's tween to ShowGender, which the presenter fires from
            // SelectGender, including the random pick in OnViewEntered.
            mPanel.GetComponent<CreateRolePanel>().BindData(mViewData);

            AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_OPENUI_207);

            // Each handler sees every click and filters on ElementName, so a renamed element in
            // the prefab no longer reaches its handler.
            UIEvent.onClick.AddHandler(Presenter.CreateRole)
                        .Filter(element => element.ElementName == "EnterBtn");

            // Each click starts a new job, and the presenter's mRandomNaming flag makes
            // overlapping jobs wait in turn.
            UIEvent.onClick.AddHandler(() => Presenter.SetRandomName().RunAsJob())
                        .Filter(element => element.ElementName == "RandomNameBtn");

            UIEvent.onClick.AddHandler(() => Presenter.SelectGender(Gender.MALE))
                        .Filter(element => element.ElementName == "Male");

            UIEvent.onClick.AddHandler(() => Presenter.SelectGender(Gender.FEMALE))
                        .Filter(element => element.ElementName == "Female");

            UIEvent.onClick.AddHandler(Close)
                        .Filter(element => element.ElementName == "CloseBtn");

        }

        protected override void DoContinue(){
            mPanel.SetActive(true);
        }

        protected override void DoPause(){
            mPanel.SetActive(false);
        }

        protected override void DoUnload(){
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args){
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit(){
            yield return Container.Disappear();
        }
    }
}
