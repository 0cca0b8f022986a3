/*
 * Binds an AcademeViewData to the academe screen. It fills the tab bar, tab contents, building
 * upgrade container and technology scroll list, and UpdateTechnology binds each list row to its
 * AcademeTechnologyItemPanel.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MAcademe.View;
using UnityEngine;

internal class AcademePanel : MonoBehaviour
{
    public List<GameObject> panels;
    public GameObject upgradePanel;
    public GameObject tabbarPanel;
    public ScrollViewPanel scrollPanel;

    public void BindData(AcademeViewData vd)
    {
        tabbarPanel.Clone().AddTo(gameObject, true).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData(vd.TabbarVD);
        panels.BindAllActive(vd.TabbarContentVD);
        upgradePanel.GetComponent<BuildingUpgradeContainer>().BindData(vd.BuildingUpgradeInfo);
        scrollPanel.BindData<AcademeTechnologyViewData>(vd.TechList.DataList, UpdateTechnology);
    }

    /// <summary>
    /// Row callback given to the scroll panel. The cast expects every row's data to be
    /// AcademeTechnologyViewData, the type BindData was called with.
    /// </summary>
    private void UpdateTechnology(GameObject obj, object data)
    {
        obj.GetComponent<AcademeTechnologyItemPanel>().BindData((AcademeTechnologyViewData)data);
    }
}
