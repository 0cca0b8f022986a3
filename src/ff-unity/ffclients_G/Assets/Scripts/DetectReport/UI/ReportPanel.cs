/*
 * Holds references to every report section panel and binds each one to the matching child of the
 * root report view data. Each of the ten sections binds its own Show flag, so it shows or hides
 * itself from its own data.
 */
using UnityEngine;

internal class ReportPanel : MonoBehaviour
{
    public ReportBattleInfoPanel battleInfoPanel;
    public ReportPlayerDetectInfoPanel playerDetectInfoPanel;
    public ReportMineDetectInfoPanel mineDetectInfoPanel;
    public ReportMineDetectResPanel mingDetectResInfoPanel;
    public ReportProsperityPanel prosperityPanel;
    public ReportResourcePanel resPanel;
    public ReportLostPanel lostPanel;
    public ReportRewardPanel rewardPanel;
    public ReportFormPanel formPanel;
    public ReportCityOccupyPanel cityOccupyPanel;

    /// <summary>
    /// Each call passes a child view data created in ReportViewData.Init, so this must run after
    /// that Init.
    /// </summary>
    public void BindData(Assets.Src.SG.M.MCommon.Report.ReportViewData vd)
    {
        battleInfoPanel.BindData(vd.BattleInfoVD);
        playerDetectInfoPanel.BindData(vd.PlayerDetectInfoVD);
        mineDetectInfoPanel.BindData(vd.MineDetectInfoVD);
        mingDetectResInfoPanel.BindData(vd.MineResInfoVD);
        lostPanel.BindData(vd.LostVD);
        rewardPanel.BindData(vd.RewardVD);
        prosperityPanel.BindData(vd.ProsperityVD);
        resPanel.BindData(vd.ResVD);
        formPanel.BindData(vd.FormVD);
        cityOccupyPanel.BindData(vd.CityOccupyVD);
    }
}
