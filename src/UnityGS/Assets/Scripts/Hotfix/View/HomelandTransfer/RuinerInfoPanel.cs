/*
 * Binds the ruiner view data's title, name and legion info to three texts and its head to an icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View.RuinerInfo;

class RuinerInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text title, nameText, legionInfoText;
    [SerializeField]
    private Icon head;
    public void BindData(RuinerInfoViewData vd)
    {
        title.BindText(vd.Title);
        nameText.BindText(vd.Name);
        legionInfoText.BindText(vd.LegionInfo);
        head.BindName(vd.Head, false);
    }
}
