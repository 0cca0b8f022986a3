/*
 * Binds one specials purchase row: the description, the old and new prices, the bought count, and
 * the buy button's caption and clickability. It also binds an optional item list and puts the view
 * data on the buy button.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSSpecialsItem : MonoBehaviour
{
	[SerializeField]
	private Text descText;

    [SerializeField]
    private Text oldPrice;

    [SerializeField]
    private Text newPrice;

    [SerializeField]
    private Text buyCountText;

    /// <summary>
    /// Public while the sibling fields are private, so other code can reach this caption directly.
    /// </summary>
    [SerializeField]
    public Text buyBtnText;

    [SerializeField]
    private Button buyBtn;

    [SerializeField]
    private ListPanel awardList;

    public void BindData(OSSpecialsItemVD vd)
    {
		descText.BindText (vd.Desc);
        oldPrice.BindText(vd.OldPriceDesc);
        newPrice.BindText(vd.NewPriceDesc);
        buyCountText.BindText(vd.BuyCountDesc);
        buyBtnText.BindText(vd.BuyBtnText);
        buyBtn.BindInteractable(vd.CanBuy);
        // The award list may be unassigned in some row prefabs. In that case only the list binding
        // is skipped, and the rest of the row still binds.
        if (awardList.IsNotNull())
        {
            awardList.BindData<ItemGridViewData>(vd.AwardList.DataList, UpdateAward);
        }
        // The buy button carries the row's view data for click handling.
        buyBtn.GetVisualElement().Data = vd;
    }

    /// <summary>
    /// Each award cell's item data goes to its ItemGrid.
    /// </summary>
    private void UpdateAward(GameObject obj, ItemGridViewData vd)
    {
        obj.GetComponent<ItemGrid>().BindData(vd);
    }
}
