/*
 * Binds the tech overview panel. The three header texts follow the view data, and the scroll view
 * builds one row per entry in TechItemList, binding each row through its LegionTechItem component.
 */
using Assets.Src.SG.M.MLegionTech.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

internal class LegionTechPanel : MonoBehaviour
{
    public Text levelText;
    public Text allDonateText;
    public Text donateText;
    public ScrollViewPanel scrollView;

    public void BindData(LegionTechViewData viewData)
    {
        this.levelText.BindText(viewData.LegionLevel);
        this.allDonateText.BindText(viewData.Constructions);
        this.donateText.BindText(viewData.Donate);
        this.scrollView.BindData<LegionTechItemViewData>(viewData.TechItemList.DataList, (item, data) =>
        {
            item.GetComponent<LegionTechItem>().BindData(data);
        });
    }
}
