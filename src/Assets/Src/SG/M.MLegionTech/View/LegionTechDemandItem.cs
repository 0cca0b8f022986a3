/*
 * Fills one demand row of the tech screen. Each Bind call attaches a widget to a value of the
 * row's view data: icon, expected and current values, contribution, donation, the satisfied or
 * unsatisfied marker and whether the donate button is interactable. The button's event catcher is
 * handed the whole view data, so a click handler can tell which row was pressed.
 */
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

internal class LegionTechDemandItem : MonoBehaviour
{
    public ItemGrid icon;
    public Text expectValueText;
    public GameObject satisfyImage;
    public GameObject notSatisfyImage;
    public Text currValueText;
    public Text contributionText;
    public Text donateText;
    public Button donateBtn;
    public UIEventCatcher donateBtnCatcher;
    public Text donateBtnText;
    public void BindData(Assets.Src.SG.M.MLegionTech.View.LegionTechDemandItemViewData viewData)
    {
        this.icon.BindData(viewData.Icon);
        this.expectValueText.BindText(viewData.ExpectValue);
        this.currValueText.BindText(viewData.CurrValue);
        this.contributionText.BindText(viewData.Constructions);
        this.donateText.BindText(viewData.Donate);
        this.satisfyImage.BindActive(viewData.Satisfy);
        this.notSatisfyImage.BindActive(viewData.NotSatisfy);
        this.donateBtn.BindInteractable(viewData.CanDonate);
        this.donateBtnCatcher.Data = viewData;
        // The button label is a localised string assigned once on each bind, not bound like the
        // fields above.
        this.donateBtnText.text = "LEGION_LEGIONTECHVIEW_DONATE_BTN".GetLan();
    }
}
