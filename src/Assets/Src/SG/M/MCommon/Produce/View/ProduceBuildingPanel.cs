/*
 * Production centre panel: BindData clones the tab bar on top, activates and binds it, then
 * applies content visibility and binds each of the three content tabs to its own part of the view
 * data.
 */
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using FF.Event.Observable;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生产中心面板
/// </summary>
class ProduceBuildingPanel : MonoBehaviour
{
    public GameObject tabbar;

    public List<GameObject> tabContent;
    public void BindData(ProduceBuildingViewData vd)
    {
        // 面板按钮
        var tp = tabbar.Clone().AddTo(this.gameObject).ToTop().GetComponent<TabbarPanel>().SetClonePos();
        tp.gameObject.SetActive(true);
        tp.BindData(vd.Tabbar);
        tabContent.BindAllActive(vd.ContentVisible);
        // Indexes are fixed: 0 must hold ProdceBuildingInfo, 1 ProductionPanel and 2
        // ProducerTaskPanel.
        tabContent[0].GetComponent<ProdceBuildingInfo>().BindData(vd.BuildingUpgradeInfo);
        tabContent[1].GetComponent<ProductionPanel>().BindData(vd.ProductList);
        tabContent[2].GetComponent<ProducerTaskPanel>().BindData(vd.ProducerTask);
    }
}
