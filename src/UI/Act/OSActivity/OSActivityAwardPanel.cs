/*
 * Binds the scrolling list of award rows, with each cell's OSActivityAwardItem receiving one
 * OSActivityAwardItemVD through UpdateItem.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityAwardPanel : MonoBehaviour
{
    [SerializeField]
    private ScrollViewPanel awardItemList;

    public void BindData(OSActivityAwardViewData vd)
    {
        awardItemList.BindData<OSActivityAwardItemVD>(vd.AwardItemList.DataList, UpdateItem);      
    }

    /// <summary>
    /// Each cell prefab must carry an OSActivityAwardItem, because GetComponent returns null
    /// otherwise and the call throws.
    /// </summary>
    private void UpdateItem(GameObject obj, OSActivityAwardItemVD vd)
    {
        obj.GetComponent<OSActivityAwardItem>().BindData(vd);
    }
}
