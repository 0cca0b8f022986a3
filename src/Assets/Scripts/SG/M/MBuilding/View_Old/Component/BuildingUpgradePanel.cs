/*
 * Shows the single-upgrade or moreUpgrade container according to the view data flags, then binds
 * each container's component with its part of the data.
 */
using UnityEngine;
using Assets.Src.SG.M.MBuilding.View;

internal class BuildingUpgradePanel : MonoBehaviour
{
    public GameObject singleUpgradeContainer;
    public GameObject moreUpgradeContainer;

    public void BindData(BuildingUpgradeViewData vd)
    {
        singleUpgradeContainer.BindActive(vd.IsSingleUpgrade);
        moreUpgradeContainer.BindActive(vd.IsMoreUpgrade);
        // Both containers are bound even when one of them is hidden.
        singleUpgradeContainer.GetComponent<BuildingSingleUpgradeCon>().BindData(vd.SingleUpgrade);
        moreUpgradeContainer.GetComponent<BuildingMoreUpgradeCon>().BindData(vd.MoreUpgrade);
    }

}
