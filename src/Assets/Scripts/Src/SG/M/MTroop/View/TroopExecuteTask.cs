/*
 * Binds one running-task row: its icon, name and progress bar, and whether the return and speed-up
 * buttons are visible.
 */
using Assets.Src.SG.M.MTroop.View;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;


/// <summary>
/// 执行任务
/// </summary>
internal class TroopExecuteTask : MonoBehaviour
{
    public SpriteText icon;
    public Text nameText;
    public ProgressBarPanel pBarPanel;
    public Button infoBtn;
    public Button comeBackBtn;
    public Button speedUpBtn;
    public void BindData(TroopExecuteTaskVD vd)
    {
        icon.BindData(vd.IconName);
        nameText.BindText(vd.Name);
        pBarPanel.BindData(vd.pBarViewData);
        comeBackBtn.gameObject.BindActive(vd.IsShowComeBackBtn);
        speedUpBtn.gameObject.BindActive(vd.IsShowSpeedUpBtn);

        // The same vd goes on all three buttons so that TroopView's click handlers can read its
        // QuestTask back with GetData.
        infoBtn.GetVisualElement().Data = vd;
        comeBackBtn.GetVisualElement().Data = vd;
        speedUpBtn.GetVisualElement().Data = vd;
    }
}
