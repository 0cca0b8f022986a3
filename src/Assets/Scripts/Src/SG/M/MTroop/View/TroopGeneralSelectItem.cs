/*
 * Binds one general entry in a selection list: portrait, nation icon, star rating, name, skill
 * items and the form button label.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MTroop.View;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 将领列表
/// </summary>
internal class TroopGeneralSelectItem : MonoBehaviour
{
    [SerializeField]
    private Image icon;
    [SerializeField]
    public Image nationIcon;
    [SerializeField]
    public StarListPanel starListPanel;
    [SerializeField]
    public Text nameText;
    [SerializeField]
    public ListPanel skillContainer;//值绑特长
    [SerializeField]
    public Button onFormBtn;
    [SerializeField]
    public Text onFormBtnText;

    public void BindData(TroopFighterSelectItemVD vd)
    {
        icon.BindSpriteName(vd.IconName);
        nationIcon.BindSpriteName(vd.NationIconName);
        starListPanel.BindData(vd.Star);
        nameText.BindText(vd.Name);
        // Each skill entry is bound through the ItemGrid on its list item, so the item template
        // needs that component.
        skillContainer.BindData(vd.Skills.DataList, (item, data) =>
        {
            item.GetComponent<ItemGrid>().BindData(data);
        });

        onFormBtnText.BindText(vd.OnFormBtnText);
        // vd is attached to the button so that click handlers can read it back.
        onFormBtn.GetVisualElement().Data = vd;
    }
}
