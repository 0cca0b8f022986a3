/*
 * Unity component that fills a barracks produce panel from a ProduceViewData. The UI references
 * are assigned in the inspector. BindData binds text, icon, slider, button state and the capacity
 * list, and clones the action-result template into its container. Each capacity item is filled
 * through UpdateCapacityItem, which needs a CapacityVisual component on the item object.
 */
using UnityEngine;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MCommon.Capacity;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;

internal class BarracksProducePanel:MonoBehaviour
{
  public Icon icon;
  public Text titleText;
  public Text nameText;
  public Text ownNumText;
  public Text timeDescText;
  public Text sliderDescText;
  public Button sureBtn;
  public Text sureBtnText;
  public HSliderPanel sliderPanel;
  public ListPanel capacityList;
  public GameObject actionResultContainer;
  public GameObject actionResultPanel;
  public UIEventCatcher infoBtnCatcher;
  public void BindData(ProduceViewData data)
  {
    // Each BindData call clones the template again, adding another action-result panel to the
    // container.
    ActionResultPanel actionResultP=actionResultPanel.Clone ().AddTo (actionResultContainer).GetComponent<ActionResultPanel>();
    titleText.BindText(data.Title);
    nameText.BindText(data.Name);
    ownNumText.BindText(data.OwnNumDesc);
    sliderPanel.BindData(data.SliderViewData);
    timeDescText.BindText(data.TimeDesc);
    sliderDescText.BindText(data.SliderDesc);
    sureBtn.BindInteractable(data.CanProduce);
    sureBtnText.BindText(data.SureBtnText);
    icon.BindName(data.IconName);
    capacityList.BindData<CapacityVisualViewData>(data.BasicCapacityList.DataList,UpdateCapacityItem);
    // The info button's catcher receives the whole view data.
    infoBtnCatcher.Data=data;
    actionResultP.BindData(data.ActionResultViewData);
  }
  void UpdateCapacityItem(GameObject obj,CapacityVisualViewData vd)
  {
    obj.GetComponent<CapacityVisual>().BindData(vd);
  }
  

}
