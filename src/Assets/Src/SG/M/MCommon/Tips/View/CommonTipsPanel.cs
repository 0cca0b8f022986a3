/*
 * Unity component on the tips prefab that binds its icon grid, name text and description text to
 * the matching parts of the tips view data.
 */
using Assets.Src.SG.M.MCommon.Tips.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物品提示框的 UI
/// </summary>
class CommonTipsPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid itemGrid;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text descText;

    public void BindData(CommonTipsViewData vd)
    {
        itemGrid.BindData(vd.ItemGrid);
        nameText.BindText(vd.Name);
        descText.BindText(vd.Desc);
    }
}
