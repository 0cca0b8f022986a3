/*
 * Fills a scroll view with main missions, binding each row through the MainMissionItem component
 * on the row object.
 */
using Assets.Src.SG.M.MMission.View;
using UnityEngine;

class MainMissionContainer : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;

    public void BindData(MainMissionContainerViewData vd)
    {
        scrollViewPanel.BindData(vd.MainMissionList.DataList, UpdateItemData);
    }

    void UpdateItemData(GameObject item, MainMissionItemViewData vd)
    {
        item.GetComponent<MainMissionItem>().BindData(vd);
    }
}
