/*
 * Binds one picker row and stores its view data on the UI event catcher, so a SelectItem click can
 * tell the presenter which player was hit.
 */
using Assets.Src.SG.M.MCommon.SelectPlayer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选人列表的一项: 点击(元素名 SelectItem)切换选中, 所带数据为该玩家的 SelectPlayerViewData
/// </summary>
class SelectPlayerItem : MonoBehaviour
{
    [SerializeField]
    private ItemGrid head;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private GameObject selectedMark;

    public void BindData(SelectPlayerViewData vd)
    {
        head.BindData(vd.HeadIcon);
        nameText.BindText(vd.Name);
        levelText.BindText(vd.LevelStr);
        selectedMark.BindActive(vd.Selected);
        gameObject.GetUIEventCatcher().Data = vd;
    }
}
