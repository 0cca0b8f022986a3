/*
 * Binds one peakedness rank row: title and rank texts and a progress bar. It also stores the whole
 * item view data as Data on the row's own UIEventCatcher.
 */
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerPeakednessDataItem : MonoBehaviour
{
    public Text titleText;
    public Text rankText;
    public ProgressBarPanel pBarPanel;

    public void BindData(PlayerPeakednessDataItemVD vd)
    {
        titleText.BindText(vd.TitleText);
        rankText.BindText(vd.RankText);
        pBarPanel.BindData(vd.PBarViewData);
        gameObject.GetComponent<UIEventCatcher>().Data = vd;
    }
}
