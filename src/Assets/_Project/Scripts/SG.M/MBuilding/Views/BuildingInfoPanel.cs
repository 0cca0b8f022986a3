/*
 * Binds the info popup's texts to BuildingInfoViewData and adds an action result panel.
 */
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBuilding.View;

class BuildingInfoPanel : MonoBehaviour
{
    public Text nameText;
    public Text cdText;
    public Text infoText;
    public GameObject demandRusltContainer;
    public GameObject actionResultPanel;

    public void BindData(BuildingInfoViewData vd)
    {
        nameText.BindText(vd.NameInfo);
        cdText.BindText(vd.CDInfo);
        infoText.BindText(vd.DetailInfo);
        // Each call clones the template into the container, so calling BindData twice adds two
        // panels.
        actionResultPanel.Clone().AddTo(demandRusltContainer).GetComponent<ActionResultPanel>().BindData(vd.ActionResultVD);
    }
}
