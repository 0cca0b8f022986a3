/*
 * Fills one row of the list of attacks on the capital with head icon, name, power and state text
 * from its view data.
 */
using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.View.Capital;

internal class CapitalAttackedItem : MonoBehaviour
{
    [SerializeField] private Image headIcon;
    [SerializeField] private Text nameText;
    [SerializeField] private Text powerText;
    [SerializeField] private Text stateText;

    public void BindData(CapitalAttackedItemVD vd)
    {
        headIcon.BindSpriteName(vd.HeadIconName);
        nameText.BindText(vd.Name);
        powerText.BindText(vd.Power);
        stateText.BindText(vd.State);
    }
}
