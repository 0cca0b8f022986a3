/*
 * Shows one icon and one description, binding its serialized Image and Text to the two observable
 * fields of an IconDescViewData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MIcon;

class IconDescPanel :MonoBehaviour
{

    [SerializeField]
    private Image icon;

    [SerializeField]
    private Text descText;

    public void BindData(IconDescViewData viewData)
    {
        icon.BindSpriteName(viewData.IconName);
        descText.BindText(viewData.Desc);
    }
}
