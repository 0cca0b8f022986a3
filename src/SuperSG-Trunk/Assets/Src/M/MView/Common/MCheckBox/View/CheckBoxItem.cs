/*
 * Binds a toggle's on state and a text label to a check box entry's observable selected flag and
 * info text.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.M.MCommon.MCheckBox;

class CheckBoxItem : MonoBehaviour {
    [SerializeField]
    private Toggle select;

    [SerializeField]
    private Text info;

    public void BindData(CheckBoxItemViewData viewData) {
        select.BindIsOn(viewData.Selected);
        info.BindText(viewData.Info);
    }
}
