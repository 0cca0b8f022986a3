/*
 * Binds the reward popup for recruitment. It sets the title, sizes the container from vd.Height,
 * and binds each scroll entry as an ActivitySoldierDialRewardItem.
 */
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using UnityEngine;
using UnityEngine.UI;

internal class ActivitySoldierDialRewardPanel : MonoBehaviour
{
    [SerializeField] private ScrollViewPanel scrollPanel;
    [SerializeField] private RectTransform tran;
    [SerializeField] private Text title;

    public void BindData(ActivitySoldierDialRewardViewData vd)
    {
        title.text = "ACTIVITY_SOLDIER_DIAL_REWARD_TITLE".GetLan();
        // The container height follows the view data, so the layout can track the number of rows.
        tran.BindHeight(vd.Height);
        scrollPanel.BindData(vd.ItemVDList.DataList, (obj, itemVD) =>
         {
             obj.GetComponent<ActivitySoldierDialRewardItem>().BindData(itemVD);
         }); 
    }
}
