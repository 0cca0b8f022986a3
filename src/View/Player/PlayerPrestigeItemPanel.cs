/*
 * Shows the player's prestige. The full view data drives the icon grid, while the name-and-level
 * text and the progress bar take their own properties.
 */
using Assets.Src.SG.M.MPlayer.View.Prestige;
using UnityEngine;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigeItemViewData;

internal class PlayerPrestigeItemPanel : MonoBehaviour
{
    [SerializeField] private ItemGrid icon;
    public Text nameAndLevel;
    public ProgressBarPanel proBarPanel;

    public void BindData(PlayerPrestigeItemViewData vd)
    {
        icon.BindData(vd);
        nameAndLevel.BindText(vd.NameAndLevel);
        proBarPanel.BindData(vd.ProBarVD);
    }
}
