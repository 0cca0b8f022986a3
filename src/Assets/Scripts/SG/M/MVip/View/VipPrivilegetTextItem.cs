/*
 * Displays one VIP privilege row: its description, current value, change icon and next value.
 * VipPanel binds one of these rows for each entry in its contents list.
 */
using Assets.Src.SG.M.MVip.View;
using UnityEngine;
using UnityEngine.UI;

class VipPrivilegetTextItem : MonoBehaviour {

    [SerializeField] Text contentText;

    [SerializeField] Text curValueText;

    [SerializeField] SpriteText changeIcon;

    [SerializeField] Text nextValueText;

    public void BindData(VipPrivilegetTextViewData vd)
    {
        contentText.BindText(vd.Desc);

        curValueText.BindText(vd.CurValue);

        changeIcon.BindData(vd.ChangeIconName);

        nextValueText.BindText(vd.NextValue);
    }
}
