/*
 * Binds the picker's view data to its widgets: the tabs, the scrolling player list, whose rows
 * each get a SelectPlayerItem bound to their item data, and the select-all mark shown while
 * SelectAll is true.
 */
using Assets.Src.SG.M.MCommon.SelectPlayer;
using UnityEngine;

/// <summary>
/// 选人框的 UI: 分类标签、玩家列表(子项为 SelectPlayerItem)与"全选"的勾
/// </summary>
class CommonSelectPlayerPanel : MonoBehaviour
{
    [SerializeField]
    private TabbarPanel tabbar;
    [SerializeField]
    private ScrollViewPanel playerList;
    [SerializeField]
    private GameObject selectAllMark;

    public void BindData(CommonSelectPlayerViewData vd)
    {
        tabbar.BindData(vd.Tabbar);
        playerList.BindData(vd.PlayerList.DataList, (obj, playerVD) =>
        {
            obj.GetComponent<SelectPlayerItem>().BindData(playerVD);
        });
        selectAllMark.BindActive(vd.SelectAll);
    }
}
