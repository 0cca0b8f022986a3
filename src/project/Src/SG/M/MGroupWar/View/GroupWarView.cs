/*
 * Loads the group war panel prefab, binds it to the injected view data and wires UI events to
 * GroupWarPresenter. Clicks are routed by element name: CheckBtn plays the clicked record's
 * report, PlayBackBtn replays the war and ExitBtn closes the view. The animation-end event
 * advances to the next round. On activation the presenter's UpdateInfo receives LoadCallback,
 * which loads each battler prefab as a job and appends it to that side's Avatars. Pause and
 * continue only hide and show the panel.
 */
using Assets.Src.Core.Framework;
using System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using UnityEngine;
using FF.IOC.Injection;
using FF.Unity.Visula;

namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarView : BasicView<GroupWarPresenter>
    {
        GameObject groupWarPanel;

        [Inject]
        private GroupWarViewData viewData;
        
        protected override void DoContinue()
        {
            groupWarPanel.SetActive(true);
        }

        protected override void DoPause()
        {
            groupWarPanel.SetActive(false);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnter(object[] args)
        {
            groupWarPanel.SetActive(true);
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoLoad(object[] args)
        {
            // The ghost receives the loaded prefab under Container, so groupWarPanel is valid only
            // after this yield.
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("groupwar/prefab/groupwarpanel", "GroupWarPanel", ghost, Container, true);
            groupWarPanel = ghost.AsPrefab();
            var panel = groupWarPanel.GetComponent<GroupWarPanel>();
            panel.BindData(viewData);
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // The clicked element carries a GroupWarRecordItemViewData, whose report string is
                // passed on.
                Presenter.CheckReport(catcher.GetData<GroupWarRecordItemViewData>().BattleReport);
            }).Filter(catcher =>
            {
                return catcher.ElementName == "CheckBtn";
            });

            // Closes the loop with GroupWarBattlePanel: each finished round animation asks the
            // presenter for the next round.
            UIEvent.onGroupWarAnimeEnd.AddHandler(catcher =>
            {
                Presenter.NextRound();
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.PlayBack();
            }).Filter(catcher =>
            {
                return catcher.ElementName == "PlayBackBtn";
            });

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                this.Close();
            }).Filter(catcher =>
            {
                return catcher.ElementName == "ExitBtn";
            });
        }

        protected override void DoUnload()
        {
            
        }

        protected override void DoActivate()
        {
            Presenter.UpdateInfo(LoadCallback);
        }

        void LoadCallback(GroupWarBattlerItemViewData battlerVD, string avatarName)
        {
            // The job is not kept, so each avatar is added to Avatars whenever its own load
            // finishes.
            LoadBattler(battlerVD, avatarName).RunAsJob();
        }


        private IEnumerator<Yieldable> LoadBattler(GroupWarBattlerItemViewData battlerVD, string avatarName)
        {
            ResGhost battlerGhost = NewResGhost();
            {
                // The bundle path uses the lowercased avatar name, while the asset name keeps its
                // case. For example, avatar Knight loads asset Knight from
                // groupwar/prefab/battler/knight.
                string battlerABName = "groupwar/prefab/battler/" + avatarName.ToLower();
                yield return ResService.LoadPrefab(battlerABName, avatarName, battlerGhost);
            }

            GameObject battlerVisual = battlerGhost.AsPrefab();
            battlerVD.Avatars.Add(battlerVisual);
        }
    }
}
