/*
 * Fills the panel for using or selling an item from a GoodsUsedViewData. It hands the icon, name,
 * description, count and slider data to their widgets, sets the fixed button and title captions
 * from localized strings, and attaches the view data to the use button's event catcher.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MPackages.View;

/// <summary>
/// 使用或出售道具界面
/// </summary>
class GoodsUsedPanel : MonoBehaviour
{
    public void BindData(GoodsUsedViewData viewData)
    {
        icon.BindData(viewData.Icon);
        nameText.BindText(viewData.NameInfo);
        descText.BindText(viewData.DescInfo);
        numText.BindText(viewData.NumInfo);
        // The button and title captions do not come from the view data; they are read from
        // localization on every bind.
        useBtnText.text = Local.Ins["PACKAGES_PACKAGESVIEW_USE_BTN"].To_String();
        titleText.text = Local.Ins["PACKAGES_GOODSUSEDVIEW_TITLE"].To_String();
        numBar.BindData(viewData.NumBar);
        // Storing the view data on the catcher lets a click handler read back which item and count
        // the button refers to.
        useBtnCatcher.Data = viewData;
    }


    public Text titleText;

    public ItemGrid icon;
    public Text nameText;
    public Text descText;

    public HSliderPanel numBar;
    public Text numText;

    public Text useBtnText;

    public UIEventCatcher useBtnCatcher;
}
