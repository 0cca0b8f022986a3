/*
 * Binds five button labels from the view data; of these buttons, only the gift card button has its
 * visibility bound, from the ShowUseGiftCardBtn flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MOptions.View;

class OptionsPanel : MonoBehaviour
{
    [SerializeField]
    Text gameSettingBtnText;
    [SerializeField]
    Text headSettingBtnText;
    [SerializeField]
    Text changeAccountBtnText;
    [SerializeField]
    Text contactBtnText;
    [SerializeField]
    Text useGiftCardBtnText;
    [SerializeField]
    Button useGiftCardBtn;

    public void BindData(OptionsViewData vd)
    {
        gameSettingBtnText.BindText(vd.GameSettingBtnText);
        headSettingBtnText.BindText(vd.HeadSettingBtnText);
        changeAccountBtnText.BindText(vd.ChangeAccountBtnText);
        contactBtnText.BindText(vd.ContactBtnText);
        useGiftCardBtnText.BindText(vd.UseGiftCardBtnText);
        useGiftCardBtn.BindActive(vd.ShowUseGiftCardBtn);
    }
}
