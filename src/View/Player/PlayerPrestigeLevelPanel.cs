/*
 * Binds one prestige level entry: icon, name, cost and button label texts. The button's
 * interactable state follows CanGainPrestige, and the view data is attached as Data to the
 * button's visual element.
 */
using Assets.Src.SG.M.MPlayer.View.Prestige;
using UnityEngine;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigeLevelViewData;

internal class PlayerPrestigeLevelPanel : MonoBehaviour
{
    [SerializeField] private ItemGrid icon;
    [SerializeField] private Text nameText;
    [SerializeField] private Text costStr;
    [SerializeField] private Text btnStr;
    [SerializeField] private Button btn;

    public void BindData(PlayerPrestigeLevelViewData vd)
    {
        icon.BindData(vd);
        nameText.BindText(vd.Name);
        costStr.BindText(vd.CostStr);
        btnStr.BindText(vd.BtnStr);
        btn.BindInteractable(vd.CanGainPrestige);
        btn.GetVisualElement().Data = vd;
    }
}
