/*
 * Binds one rank reward row: the rank sprite, the description, the reward button's caption and
 * clickability, and an item list. IsNobody then decides whether the content or the empty marker
 * shows.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSRankItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText rankImg;

    [SerializeField]
    private Text rankDesc;

    [SerializeField]
    private ListPanel awardList;
    
    [SerializeField]
    private Text rewardBtnText;

    [SerializeField]
    private Button rewardBtn;

    [SerializeField]
    private GameObject content;

    [SerializeField]
    private GameObject nobodyImg;

    public void BindData(OSRankItemVD vd)
    {
        rankImg.BindData(vd.RankImgName,true);
        rankDesc.BindText(vd.RankAwardDesc);
        rewardBtnText.BindText(vd.RewardBtnText);
        rewardBtn.BindInteractable(vd.CanReward);
        // The reward button carries the row's view data for click handling.
        rewardBtn.GetVisualElement().Data = vd;
        awardList.BindData<ItemGridViewData>(vd.AwardList.DataList, UpdateRankItem);
        // nobodyImg and content get opposite states from IsNobody, so an empty rank shows only the
        // marker.
        nobodyImg.BindActive(vd.IsNobody);
        content.BindUnActive(vd.IsNobody);
    }

    /// <summary>
    /// Each award cell's item data is handed to its ItemGrid.
    /// </summary>
    private void UpdateRankItem(GameObject obj, ItemGridViewData vd)
    {
        obj.GetComponent<ItemGrid>().BindData(vd);
    }
}
