/*
 * Binds one reward row: the animated icons first, then the award grid.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

internal class ActivitySoldierDialRewardItem : MonoBehaviour
{
    [SerializeField] private AwardGrid awardGrid;
    [SerializeField] private List<SpriteLerp> iconList;

    public void BindData(ActivitySoldierDialItemViewData vd)
    {
        // The loop runs over iconList.Count, so vd.GridList needs at least that many entries.
        for (int i = 0; i < iconList.Count; i++)
        {
            iconList[i].BindSpriteLerp(vd.GridList[i]);
        }

        awardGrid.BindData(vd.AwardVD);
    }
}
