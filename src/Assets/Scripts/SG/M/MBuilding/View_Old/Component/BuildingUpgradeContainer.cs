/*
 * Places a copy of the upgradePanel template under this object and binds the given upgrade view
 * data to the copy.
 */
using Assets.Src.SG.M.MBuilding.View;
using UnityEngine;

internal class BuildingUpgradeContainer : MonoBehaviour
{
    public GameObject upgradePanel;

    public void BindData(BuildingUpgradeViewData vd)
    {
        upgradePanel.Clone().AddTo(gameObject, true).GetComponent<BuildingUpgradePanel>().BindData(vd);
    }

}
