/*
 * Shows a description and fills a scroll list with one TroopExecuteTask row per entry in
 * vd.ExecuteTaskList.
 */
using Assets.Src.SG.M.MTroop.View;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 执行任务
/// </summary>
internal class TroopExecuteTaskListPanel : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;
    public Text descText;
    public void BindData(TroopExecuteTaskListVD vd)
    {
        descText.BindText(vd.Desc);
        scrollViewPanel.BindData(vd.ExecuteTaskList.DataList,UpdateItem);
    }

    private void UpdateItem(GameObject obj, TroopExecuteTaskVD vd)
    {
        // Each row object the scroll view hands over must carry a TroopExecuteTask component.
        obj.GetComponent<TroopExecuteTask>().BindData(vd);
    }
}
