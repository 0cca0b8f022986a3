/*
 * Binds the popup's title, description and button label, and ties the input field to the view
 * data's InputText value.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MOptions.View.UseGiftCard;
using UnityEngine;
using UnityEngine.UI;

class UseGiftCardPanel : MonoBehaviour
{
    [SerializeField]
    Text title;

    [SerializeField]
    Text descText;

    [SerializeField]
    Text useGiftBtnText;

    [SerializeField]
    InputField input;

    public void BindData(UseGiftCardViewData vd)
    {
        title.BindText(vd.Title);
        descText.BindText(vd.DescText);
        useGiftBtnText.BindText(vd.UseGiftBtnText);
        input.BindText(vd.InputText, true);
    }

}
