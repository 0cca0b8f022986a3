/*
 * Building tab of the production centre: each BindData call clones the upgrade panel template
 * under this object and binds the view data to it.
 */
using Assets.Src.SG.M.MBuilding.View;
using FF.Event.Observable;
using UnityEngine;

/// <summary>
/// 生产中心面板
/// </summary>
class ProdceBuildingInfo : MonoBehaviour
{
    public GameObject buildingUpgradePanel;

    private BuildingUpgradePanel upgradePanel;

    public void BindData(BuildingUpgradeViewData vd)
    {
        upgradePanel = buildingUpgradePanel.Clone().AddTo(this.gameObject).GetComponent<BuildingUpgradePanel>();
        upgradePanel.BindData(vd);
    }
}
