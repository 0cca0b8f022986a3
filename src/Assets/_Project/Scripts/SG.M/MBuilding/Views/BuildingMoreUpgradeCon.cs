/*
 * Binds the scroll view to the build row list and binds each row object's BuildingBuildItem, which
 * must be present on that object.
 */
using FF.Event.Observable;
using UnityEngine;
using Assets.Src.SG.M.MBuilding.View;

class BuildingMoreUpgradeCon : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;

    public void BindData(BuildingMoreUpgradeVD vd)
    {
        scrollViewPanel.BindData(vd.BuildItemList.DataList, UpdateBuildItem);
    }

    void UpdateBuildItem(GameObject obj, BuildingBuildItemViewData vd)
    {
        obj.GetComponent<BuildingBuildItem>().BindData(vd);
    }
}
