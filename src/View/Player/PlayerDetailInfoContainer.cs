/*
 * Binds the detail tab by passing each section of PlayerDetailViewData to its own sub-panel: basic
 * info, office rank, prosperity, leadership and prestige. The container keeps no state of its own.
 */
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine;

internal class PlayerDetailInfoContainer : MonoBehaviour
{
    // 基本信息
    public PlayerDetailItemPanel infoPanel;

    // 官位
    public PlayerOfficeItemPanel officePanel;

    // 政绩
    public PlayerProsperityItemPanel prosperityPanel;

    // 统率
    public PlayerLeaderShipItemPanel leaderShipPanel;

    // 声望
    public PlayerPrestigeItemPanel prestigePanel;

    public void BindData(PlayerDetailViewData vd)
    {
        infoPanel.BindData(vd.DetailInfoViewData);
        officePanel.BindData(vd.OfficeViewData);
        prosperityPanel.BindData(vd.ProsperityViewData);
        leaderShipPanel.BindData(vd.LeaderShipViewData);
        prestigePanel.BindData(vd.PrestigeViewData);
    }
}
