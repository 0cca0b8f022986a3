/*
 * Fills the recharge prompt. It sets the button caption from a localized key, then binds the
 * description text to the view data's Desc and the panel's visibility to its IsRecharge.
 */
using UnityEngine.UI;
using UnityEngine;
using Assets.Src.SG.M.MCommon.Prompt;
using Assets.Src.Core.Framework;

class CommonOperationPromptPanel : MonoBehaviour {

    [SerializeField]
    GameObject rechargePanel;

    [SerializeField]
    Text rechargeDesc;

    [SerializeField]
    Text rechargeBtnText;

    public void BindData(CommonOperationPromptViewData vd) {
        rechargeBtnText.text = "VIP_RECHARGE_BTN_TEXT".GetLan();//充值

        rechargeDesc.BindText(vd.Desc);
        rechargePanel.BindActive(vd.IsRecharge);
    }
}
