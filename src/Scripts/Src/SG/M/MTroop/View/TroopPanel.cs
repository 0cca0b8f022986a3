/*
 * Builds the troop window: it clones the tab bar on top, binds tab-content visibility, then binds
 * the first three content pages to their own view data. The troop set page is kept so that
 * formation point positions can be forwarded to it after binding.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 军队
/// </summary>
internal class TroopPanel : MonoBehaviour
{
    public GameObject tabbar;
    public List<GameObject> tabContent;

    

    private TroopSetPanel mTroopSetPanel;
    
    public void BindData(TroopViewData vd)
    {
        var tabbarPanel = tabbar.Clone().AddTo(gameObject, true).ToTop().GetComponent<TabbarPanel>().SetClonePos();
        tabbarPanel.BindData(vd.Tabbar);
        tabContent.BindAllActive(vd.ContentVisible);

        // The localized value is a comma-separated list, parsed into FuncPromptType values for the
        // tab bar.
        tabbarPanel.UpdatePromptTypeList(CommonExtensions.GetLan("TROOP_VIEW_FUNC_TYPE_LIST").ToEnums<FuncPromptType>(',')); 
        //出征布阵
        mTroopSetPanel = tabContent[0].GetComponent<TroopSetPanel>();
        mTroopSetPanel.BindData(vd.TroopSet);
        //执行任务
        tabContent[1].GetComponent<TroopExecuteTaskListPanel>().BindData(vd.TroopExecuteTask);
        //募兵赛马
        tabContent[2].GetComponent<TroopRepairPanel>().BindData(vd.TroopRepair);

    }

    /// <summary>
    /// 添加阵型坐标数据
    /// </summary>
    public void AddPointPos(FormIndex index, Vector3 pos)
    {
        mTroopSetPanel.AddPointPos(index, pos);
    }
}
