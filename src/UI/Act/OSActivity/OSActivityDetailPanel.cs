/*
 * Binds the detail popup: the title, the reward text, a list of selectable award cells and a
 * confirm button. The button's clickability follows CanClickConfirm, and the button holds the
 * popup's view data.
 */
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityDetailPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text rewardDesc;

    [SerializeField]
    private ListPanel awardList;

    [SerializeField]
    private Text confirmBtnText;

    [SerializeField]
    private Button confirmBtn;

    public void BindData(OSActivityDetailViewData vd)
    {
        title.BindText(vd.Title);
        rewardDesc.BindText(vd.RewardDesc);
        awardList.BindData<OSActivityDetailAwardVD>(vd.AwardList.DataList, UpdateAward);
        confirmBtnText.BindText(vd.ConfirmBtnText);
        confirmBtn.BindInteractable(vd.CanClickConfirm);

        // Only the confirm button's interactable state is bound, and its visibility is left as it
        // is.
        confirmBtn.GetVisualElement().Data = vd; 
    }

    /// <summary>
    /// Each cell prefab needs an OSActivityDetailAwardItem for this lookup to succeed.
    /// </summary>
    private void UpdateAward(GameObject obj, OSActivityDetailAwardVD vd)
    {
        obj.GetComponent<OSActivityDetailAwardItem>().BindData(vd);
    }
}
