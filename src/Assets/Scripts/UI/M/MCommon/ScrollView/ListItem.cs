/*
 * Binds one player row from ListItemViewData: the head icon grid, the name text and the level
 * string.
 */
using Assets.Src.SG.M.MCommon.ScrollView.Item;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家列表的一行: 头像、名字与等级
/// </summary>
class ListItem : MonoBehaviour
{
    [SerializeField]
    private ItemGrid head;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text levelText;

    public void BindData(ListItemViewData vd)
    {
        head.BindData(vd.HeadIcon);
        nameText.BindText(vd.Name);
        levelText.BindText(vd.LevelStr);
    }
}
