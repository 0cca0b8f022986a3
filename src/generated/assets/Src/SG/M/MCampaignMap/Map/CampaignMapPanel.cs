/*
 * Builds the campaign map screen. AddMap installs the background sprite and gives the map panel
 * the image's height in the layout. BindData connects the map view data to the title, resource
 * text, buy button, scrollbar, star and energy counters, and to the level and box lists. Each list
 * entry is bound through UpdateLevelPanel or UpdateBoxPanel, which pass that entry's view data to
 * the matching component on its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

internal class CampaignMapPanel : MonoBehaviour
{
    public GameObject mapPanel;
    public Image image;
    public ListPanel levelsPanel;
    public ListPanel boxesPanel;
    public ListPanel arrowsPanel;
    public Text title;
    public Text resNumText;
    public Button buyBtn;
    [SerializeField]
    private Scrollbar scrollBar;
    [SerializeField]
    private IconAndNum starNum;
    [SerializeField]
    private IconAndNum energyNum;
    [SerializeField]
    private ScrollRect scrollRect;

    public void AddMap(Sprite map)
    {
        this.image.sprite = map;
        // SetNativeSize runs first so that preferredHeight reflects the sprite's own size. The
        // LayoutElement then reserves that full height for the map panel.
        this.image.SetNativeSize();
        this.mapPanel.GetComponent<LayoutElement>().preferredHeight = this.image.preferredHeight;
        this.image.gameObject.SetActive(true);
    }

    public void BindData(Assets.Src.SG.M.MCampaignMap.Map.CampaignMapViewData vd)
    {
        this.levelsPanel.BindData<Assets.Src.SG.M.MCampaignMap.Map.CampaignLevelViewData>(vd.LevelList.DataList, this.UpdateLevelPanel);
        this.boxesPanel.BindData<Assets.Src.SG.M.MCampaignMap.Map.CampaignBoxViewData>(vd.BoxList.DataList, this.UpdateBoxPanel);
        DataBindingExtensions.BindText(this.title, vd.Name);
        DataBindingExtensions.BindText(this.resNumText, vd.ResNumStr);
        DataBindingExtensions.BindActive(this.buyBtn.gameObject, vd.ShowBuyBtn);
        DataBindingExtensions.BindValue(this.scrollBar, vd.ScrollValue, true);
        DataBindingExtensions.BindActive((IconAndNum)this.starNum, vd.ShowStarNum);
        DataBindingExtensions.BindActive((IconAndNum)this.energyNum, vd.ShowEnergyNum);
        this.starNum.BindData(vd.StarNumVD);
        this.energyNum.BindData(vd.EnergyNumVD);

        // scrollRect is optional. When it is not assigned, RollEnable has no effect on this panel.
        if (this.scrollRect)
        {
            this.scrollRect.Bind(vd.RollEnable, (FF.Event.Observable.ObsVal<bool> val) =>
            {
                // Vertical scrolling is switched on and off with the RollEnable value.
                this.scrollRect.vertical = (bool)val;
            });
        }

    }

    private void UpdateLevelPanel(GameObject obj, object vd)
    {
        // Each level entry's object must carry a CampaignLevelPanel and its data must be a
        // CampaignLevelViewData; otherwise the component lookup or the cast fails.
        obj.GetComponent<CampaignLevelPanel>().BindData((Assets.Src.SG.M.MCampaignMap.Map.CampaignLevelViewData)vd);
    }

    private void UpdateBoxPanel(GameObject obj, object vd)
    {
        obj.GetComponent<CampaignBoxPanel>().BindData((Assets.Src.SG.M.MCampaignMap.Map.CampaignBoxViewData)vd);
    }
}
