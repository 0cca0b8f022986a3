/*
 * Shows one daily progress reward tier: its description text and an award list, with each entry
 * bound through the AwardGrid component on its list object.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MMission.View;
using UnityEngine;
using UnityEngine.UI;

class DailyProgressMissionItem : MonoBehaviour
{
    public Text descText;
    public ListPanel listPanel;


    public void BindData(DailyProMissionItemViewData vd)
    {
        descText.BindText(vd.AwardDesc);

        listPanel.BindData(vd.AwardListVD.AwardList.DataList, UpdateAward);
    }

    void UpdateAward(GameObject obj, AwardGridViewData vd)
    {
        obj.GetComponent<AwardGrid>().BindData(vd);
    }
}
