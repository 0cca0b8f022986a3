/*
 * Fills a peakedness data page with two title texts and a scrolling rank list. Each row of the
 * list is bound by passing its PlayerPeakednessDataItemVD to the PlayerPeakednessDataItem
 * component on the row object.
 */
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.PlayerPeakednessDataViewData;
using UnityEngine;

internal class PlayerPeakednessDataContainer : MonoBehaviour
{ 
    public Text titleDataText;
    public Text titleInRankText;
    public ScrollViewPanel rankScrollViewPanel;

    public void BindData(PlayerPeakednessDataViewData vd)
    {
        titleDataText.BindText(vd.TitleDataText);
        titleInRankText.BindText(vd.TitleInRankText);
        rankScrollViewPanel.BindData<PlayerPeakednessDataItemVD>(vd.PeakednessDataItemList.DataList, UpdateItem);
    }

    /// <summary>
    /// Row callback for the scroll view. Every row prefab must carry a PlayerPeakednessDataItem,
    /// because GetComponent returns null otherwise and this call would throw.
    /// </summary>
    private void UpdateItem(GameObject obj, PlayerPeakednessDataItemVD vd)
    {
        obj.GetComponent<PlayerPeakednessDataItem>().BindData(vd);
    }
}
