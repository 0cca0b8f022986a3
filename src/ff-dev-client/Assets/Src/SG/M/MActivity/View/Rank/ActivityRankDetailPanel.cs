/*
 * Binds the ranking detail area. Two toggles switch between a description panel and a rank list.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityRankDetailPanel : MonoBehaviour
{
    [SerializeField] private Text descBtnText;
    [SerializeField] private Text rankBtnText;

    [SerializeField] private Toggle descBtn;
    [SerializeField] private Toggle rankBtn;

    [SerializeField] private Text timeText;
    [SerializeField] private Text detailText;
    [SerializeField] private GameObject descPanel;
    [SerializeField] private ActivityRankListPanel rankListPanel;

    public void BindData(ActivityRankViewData vd)
    {
        // Each panel's visibility and the matching toggle's isOn are bound to the same flag, so
        // the selected tab and the shown panel follow the view data together.
        descPanel.BindActive(vd.ShowDescPanel);
        rankListPanel.BindActive(vd.ShowRankPanel);

        descBtn.BindIsOn(vd.ShowDescPanel);
        rankBtn.BindIsOn(vd.ShowRankPanel);

        descBtnText.BindText(vd.DescBtnText);
        rankBtnText.BindText(vd.RankBtnText);

        timeText.BindText(vd.TimeDesc);
        detailText.BindText(vd.DetailDesc);

        // The rank list receives the whole view data.
        rankListPanel.BindData(vd);
    }
}
