/*
 * Unity component that fills a soldier info panel from BarracksSoldierInfoViewData. Basic
 * capacities go into a list panel and the other capacities into a scroll view. Both lists use
 * UpdateCapacity, which requires a CapacityVisual component on each item object.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MCommon.Capacity;

internal class BarracksSoldierInfoPanel : MonoBehaviour
{
    public Icon icon;
    public Text nameText;
    public Text currNumText;
    public Text descText;
    public ListPanel capacityList;
    public ScrollViewPanel scrollView;
    public void BindData(BarracksSoldierInfoViewData vd)
    {
      icon.BindName(vd.IconName);
      nameText.BindText(vd.SoldierName);
      currNumText.BindText(vd.SoldierNum);
      descText.BindText(vd.SpecialityDesc);
      capacityList.BindData<CapacityVisualViewData>(vd.BasicCapacityList.DataList,UpdateCapacity);
      scrollView.BindData<CapacityVisualViewData>(vd.OtherCapacityList.DataList,UpdateCapacity);
    }
    void UpdateCapacity(GameObject obj,CapacityVisualViewData vd)
    {
      obj.GetComponent<CapacityVisual>().BindData(vd);
    }
}
