/*
 * Pop-up view for renaming. DoPopLoad loads the rename panel prefab, binds it to the injected
 * PlayerRenameViewData, and wires ConfirmBtn to PlayerRenamePresenter.Rename and CloseBtn to
 * Close. Pause and continue hide and show the loaded panel, while enter and exit animate the
 * container.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCreateRole.Rename{

    using UnityEngine;
    using FF.Worker;
    using FF.Event;
    using FF.IOC.Injection;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;

    class PlayerRenameView : BasicPopView<PlayerRenamePresenter>{

        [Inject(false)]
        PlayerRenameViewData mViewData;

        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args){
            ResGhost mGhost = NewResGhost();

            yield return ResService.LoadPrefab("createrole/prefab/playerrenamepanel", "PlayerRenamePanel", mGhost, Container);

            mPanel = mGhost.AsPrefab();
            // Binding shares this view data instance with the presenter, so typed names and cost
            // text flow between the panel and Rename.
            mPanel.GetComponent<PlayerRenamePanel>().BindData(mViewData);

            // Handlers are keyed by element name, so the prefab's buttons need these exact names.
            AddUIClickHandler("ConfirmBtn", ()=>Presenter.Rename());
            AddUIClickHandler("CloseBtn", Close);
        }

        protected override void DoPopContinue(){
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args){
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit(){
            yield return Container.Disappear();
        }

        protected override void DoPopPause(){
            mPanel.SetActive(false);
        }

        protected override void DoUnload(){
        }
    }
}
