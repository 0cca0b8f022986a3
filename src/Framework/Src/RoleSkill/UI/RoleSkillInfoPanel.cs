/*
 * Unity component on the skill info prefab that binds its text fields to the view data's
 * observable strings; the upgrade heading is set once from the localized table.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MRoleSkill;

class RoleSkillInfoPanel : MonoBehaviour
{
    public Text nameText;
    public Text descText;
    public Text demandInfoText;
    public Text demandText1;
    public Text demandText2;

    public void BindData(RoleSkillInfoViewData viewData)
    {
        nameText.BindText(viewData.NameInfo);
        descText.BindText(viewData.DescInfo);
        demandInfoText.text = (string)Local.Ins["ROLESKILL_ROLESKILLINFOVIEW_UPGRADE_DESC"];
        demandText1.BindText(viewData.DemandDesc1);
        demandText2.BindText(viewData.DemandDesc2);
    }
}
