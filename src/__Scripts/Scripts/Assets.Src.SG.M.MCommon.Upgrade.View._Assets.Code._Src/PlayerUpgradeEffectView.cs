/*
 * Loads an effect panel prefab into the view container, plays a UI sound, and then closes itself
 * after a delay taken from the localized config. DoLoad sets mPanel and starts the timed close
 * job. DoEnter and DoExit animate the container. DoPause and DoContinue hide and show mPanel, so
 * they need DoLoad to have run first.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.Upgrade.View{

    using UnityEngine;
    using FF.Worker;
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;

    class PlayerUpgradeEffectView : BasicView<PlayerUpgradeEffectPresenter> {

        GameObject mPanel;

        protected override bool BlockInteractionOnInOut{
            get { return false; }
        }

        protected override void DoContinue(){
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoLoad(object[] args){
            ResGhost mGhost = NewResGhost();

            yield return ResService.LoadPrefab("common/prefab/playerupgradeeffectpanel", "PlayerUpgradeEffectPanel", mGhost, Container);

            // mPanel is kept so that pause and continue can toggle the loaded panel.
            mPanel = mGhost.AsPrefab();

            AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_RAISE_215);

            // The close job runs on its own after the prefab is loaded, so the delay counts from
            // the point where the panel exists.
            CheckClose().RunAsJob();
        }

        IEnumerator<Yieldable> CheckClose(){
            // The wait length comes from a localized config value, and the view then closes
            // without any user input.
            yield return Jobs.WaitSecond(Local.Ins["COMMON_PLAYER_UPGRADE_EFFECT_CLOSE_TIME"]);
            Close();
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args){
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit(){
            yield return Container.Disappear();
        }

        protected override void DoPause(){
            mPanel.SetActive(false);
        }

        protected override void DoUnload(){
        }
    }
}
