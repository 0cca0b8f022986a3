/*
 * Fills the tech detail panel. The header values, the detail text and the embedded tech row are
 * bound to the view data. The six column labels and the info label are localised strings assigned
 * once on each bind. The demand list panel builds one row per entry in DemandList and hands each
 * row its data.
 */
using Assets.Src.SG.M.MLegionTech.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

internal class LegionTechInfoPanel : MonoBehaviour
{
    public Text levelText;
    public Text allDonateText;
    public Text donateText;
    public LegionTechItem tech;
    public Text infoText;
    public Text detailDescText;
    public Text typeText;
    public Text expectValueText;
    public Text currValueText;
    public Text contributionText;
    public Text donateInfoText;
    public Text operationText;
    public ListPanel demandListPanel;
    
    public void BindData(LegionTechInfoViewData viewData)
    {
        this.levelText.BindText(viewData.LegionLevel);
        this.allDonateText.BindText(viewData.Constructions);
        this.donateText.BindText(viewData.Donate);
        this.tech.BindData(viewData.Tech);
        this.infoText.text = "LEGION_LEGIONTECHVIEW_INFO".GetLan();
        this.detailDescText.BindText(viewData.DetailDesc);
        this.typeText.text = "LEGION_LEGIONTECHVIEW_DONATE_1".GetLan();
        this.expectValueText.text = "LEGION_LEGIONTECHVIEW_DONATE_2".GetLan();
        this.currValueText.text = "LEGION_LEGIONTECHVIEW_DONATE_3".GetLan();
        this.contributionText.text = "LEGION_LEGIONTECHVIEW_DONATE_4".GetLan();
        this.donateInfoText.text = "LEGION_LEGIONTECHVIEW_DONATE_5".GetLan();
        this.operationText.text = "LEGION_LEGIONTECHVIEW_DONATE_6".GetLan();
        // Every item the list panel produces must carry a LegionTechDemandItem component, since
        // its BindData is called directly on what GetComponent returns.
        this.demandListPanel.BindData<LegionTechDemandItemViewData>(viewData.DemandList.DataList, (item, data) =>
        {
            item.GetComponent<LegionTechDemandItem>().BindData(data);
        });
    }
}
