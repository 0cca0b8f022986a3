/*
 * Fills the labels of one player-info button row from a CommonPlayerInfoViewData, binding each
 * assigned Text field to its matching view-data string. The parent panel calls BindData on several
 * rows with the same view data, so one component type serves rows with different button sets. A
 * row simply leaves the fields it does not use unassigned, and those fields are skipped.
 */
using Assets.Src.SG.M.MCommon.PlayerInfo;
using UnityEngine;
using UnityEngine.UI;

internal class CommonPlayerInfoBtnsPanel : MonoBehaviour
{
    public Text friendBtnText;
    public Text deleteFriendBtnText;
    public Text writeBtnText;
    public Text chatBtnText;
    public Text markBtnText;
    public Text shieldBtnText;
    public Text checkBtnText;
    public Text attackBtnText;

    public Text legionLocationBtnText;
    public Text enterCityBtnText;
    public Text stationBtnText;

    public void BindData(CommonPlayerInfoViewData vd)
    {
        // Every field is checked before binding, so a row with an unassigned label keeps working
        // and binds only the labels it has.
        if (friendBtnText.IsNotNull())
        {
            friendBtnText.BindText(vd.FriendBtnText);
        }

        if (deleteFriendBtnText.IsNotNull())
        {
            deleteFriendBtnText.BindText(vd.DeleteFriendBtnText);
        }
        if (writeBtnText.IsNotNull())
        {
            writeBtnText.BindText(vd.WriteBtnText);
        }

        if (chatBtnText.IsNotNull())
        {
            chatBtnText.BindText(vd.ChatBtnText);
        }

        if (shieldBtnText.IsNotNull())
        {
            shieldBtnText.BindText(vd.ShieldBtnText);
        }

        if (checkBtnText.IsNotNull())
        {
            checkBtnText.BindText(vd.CheckBtnText);
        }

        if (markBtnText.IsNotNull())
        {
            markBtnText.BindText(vd.MarkBtnText);
        }

        if (legionLocationBtnText.IsNotNull())
        {
            legionLocationBtnText.BindText(vd.LegionLocationBtnText);
        }

        if (enterCityBtnText.IsNotNull())
        {
            enterCityBtnText.BindText(vd.EnterCityBtnText);
        }

        if (attackBtnText.IsNotNull())
        {
            attackBtnText.BindText(vd.AttackBtnText);
            // The attack label's parent object is shown or hidden by ShowAttackBtn, so the flag
            // hides the whole button, not just its text. This happens only when the row has an
            // attack label assigned.
            attackBtnText.gameObject.GetParent().BindActive(vd.ShowAttackBtn);
        }

        if (stationBtnText.IsNotNull())
        {
            stationBtnText.BindText(vd.StationBtnText);
            // As with the attack button, ShowStationBtn shows or hides the station label's parent
            // object, and only in rows that assign this label.
            stationBtnText.gameObject.GetParent().BindActive(vd.ShowStationBtn);
        }
    }
}
