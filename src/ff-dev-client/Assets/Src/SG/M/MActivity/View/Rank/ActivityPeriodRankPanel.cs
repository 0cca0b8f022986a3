/*
 * Extends the VIP gift panel with a title icon and a localized button caption.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityPeriodRankPanel : ActivityVIPGiftPanel
{
    [SerializeField] private Icon titleIcon;
    [SerializeField] private Text btnText;

    public void BindData(ActivityPeriodRankViewData vd)
    {
        // The base binding fills the title, the details and the gift list first.
        base.BindData(vd);
        titleIcon.BindName(vd.TitleIcon);
        btnText.text = "ACTIVITY_RANK_POP_BTN_TEXT".GetLan();
    }
}
