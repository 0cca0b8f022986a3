/*
 * Fills the confirmation dialog for dismissing a legion: three fixed localized texts, a button
 * label, and an input field bound to the view data's Input value.
 */
using FF.Unity;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionDismissPanel
/// </summary>
class LegionDismissPanel : MonoBehaviour
{
    public Text titleText;
    public Text infoText;
    public Text infoText1;
    public Text sureBtnText;
    public InputField input;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionDismissViewData viewData) {
        titleText.text = (string)Local.Ins["LEGION_LEGIONDISMISSVIEW_TITLE"];
        infoText.text = (string)Local.Ins["LEGION_LEGIONDISMISSVIEW_INFO_1"];
        infoText1.text = (string)Local.Ins["LEGION_LEGIONDISMISSVIEW_INFO_2"];
        sureBtnText.text = (string)Local.Ins["LEGION_LEGIONDISMISSVIEW_SURE_BTN"];
        // Only the input is tied to view data; the other texts are simply rewritten from the
        // localization table on each BindData call.
        input.BindText(viewData.Input, true);
    }
}
