/*
 * Binds the VIP gift activity panel: its title, its details, and one ActivityVIPGiftItem per gift
 * in the list.
 */
using Assets.Src.SG.M.MActivity.View.VIP;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityVIPGiftPanel : ActivityBasicPanel
{
    [SerializeField] private Text Name;
    [SerializeField] private Text detailText;
    [SerializeField] private ListPanel giftList;

    public void BindData(ActivityVIPGiftViewData vd)
    {
        Name.BindText(vd.Title);
        detailText.BindText(vd.DetailDesc);

        giftList.BindData(vd.VIPGiftList.DataList,(obj, vipGiftVD) =>
        {
            obj.GetComponent<ActivityVIPGiftItem>().BindData(vipGiftVD);
        });
    }
}
