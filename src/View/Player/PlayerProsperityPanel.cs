/*
 * Shows the prosperity page: titles and descriptions for the current and next level plus a general
 * description. Each is copied from the matching PlayerProsperityViewData property through
 * BindText.
 */
using Assets.Src.SG.M.MPlayer.View.Prosperity;
using UnityEngine;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.Prosperity.PlayerProsperityViewData;

internal class PlayerProsperityPanel : MonoBehaviour
{
    public Text nowLevelTitle;
    public Text nowLevelDesc;
    public Text nextLevelTitle;
    public Text nextLevelDesc;
    public Text desc;
     
    public void BindData(PlayerProsperityViewData vd)
    {
        nowLevelTitle.BindText(vd.NowLevelTitle);
        nowLevelDesc.BindText(vd.NowLevelDesc);
        nextLevelTitle.BindText(vd.NextLevelTitle);
        nextLevelDesc.BindText(vd.NextLevelDesc);
        desc.BindText(vd.Desc);
    }
}
