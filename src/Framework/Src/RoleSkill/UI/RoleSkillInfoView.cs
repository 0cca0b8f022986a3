/*
 * Popup view for skill details. On load it instantiates the info panel prefab under the container,
 * binds the panel to the shared view data, and has the presenter fill that data from the RoleSkill
 * passed as the first open argument. Pause and continue hide and show the panel.
 */
using Assets.Src.SG.M.MRoleSkill.Domain;
using FF.IOC.Injection;
using System.Collections;
using UnityEngine;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillInfoView : BasicPopView<RoleSkillInfoPresenter>
    {
        [Inject(false)]
        RoleSkillInfoViewData data;

        GameObject roleSkillInfoPanel;

        protected override void DoPopContinue()
        {
            roleSkillInfoPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            roleSkillInfoPanel.SetActive(false);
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
            yield return ResService.LoadPrefab("roleskill/prefab/roleskillinfopanel", "RoleSkillInfoPanel", ghost, Container, true);
            roleSkillInfoPanel = ghost.AsPrefab();
            RoleSkillInfoPanel panel = roleSkillInfoPanel.GetComponent<RoleSkillInfoPanel>();
            panel.BindData(data);
            // args[0] must be a RoleSkill; a missing argument or one of another type throws here.
            Presenter.UpdateSkillInfo((RoleSkill)(args[0]));
        }

        protected override void DoUnload()
        {
        }
    }
}
