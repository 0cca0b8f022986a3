/*
 * Binds an office item row to PlayerOfficeViewData: the icon through ItemGrid, name and
 * description through BindText, and the button's interactable state to CanGainPrestige.
 */
using UnityEngine;
using UnityEngine.UI;

class PlayerOfficeItemPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid icon;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text desc;
    [SerializeField]
    private Button gainPrestigeBtn;

    public void BindData(Assets.Src.SG.M.MPlayer.View.Office.PlayerOfficeViewData vd)
    {
        icon.BindData(vd);
        nameText.BindText(vd.Name);
        desc.BindText(vd.Desc);
        gainPrestigeBtn.BindInteractable(vd.CanGainPrestige);
    }
}
