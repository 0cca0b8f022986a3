/*
 * Binds the campaign screen: the tab bar, a scroll list with one CampaignChapterPanel per chapter
 * entry, and the resource and description texts.
 */
using Assets.Src.SG.M.MCampaign;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal class CampaignPanel : MonoBehaviour
{
    public TabbarPanel tabbar;
    public ScrollViewPanel campaignPanel;
    public Text resText;
    public Text descText;

    public void BindData(CampaignViewData vd)
    {
        this.tabbar.BindData(vd.Tabbar);
        // Each list item must carry a CampaignChapterPanel, which the callback fetches and fills
        // with that item's chapter data.
        this.campaignPanel.BindData<CampaignChapterViewData>(vd.ChapterList.DataList, delegate (GameObject obj, CampaignChapterViewData chapterVD) {
            obj.GetComponent<CampaignChapterPanel>().BindData(chapterVD);
        });
        this.resText.BindText<string>(vd.ResNumStr);
        this.descText.BindText<string>(vd.Desc);
    }
}
