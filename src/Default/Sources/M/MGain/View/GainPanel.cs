/*
 * Fills the gain panel's two button labels with localized text and binds the scroll view's rows to
 * GainItemList, with each row bound by GainItem.
 */
using Assets.Src.SG.M.MGain.View;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

class GainPanel : MonoBehaviour { 
    public ScrollViewPanel scrollView;
    public Text vipBtnText;
    public Text resBtnText;

    public void BindData(GainViewData viewData) {
        vipBtnText.text = "GAIN_GAINVIEW_VIP_BTN".GetLan();
        resBtnText.text = "GAIN_GAINVIEW_RES_BTN".GetLan();
        scrollView.BindData(viewData.GainItemList.DataList,
                            (GameObject item, GainItemViewData itemData) => {
                                item.GetComponent<GainItem>().BindData(itemData);
                            });
    }
}
