/*
 * Binds an icon and a number text to IconAndNumViewData, each with its own visibility flag, so
 * either can be hidden alone.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MCommon.Grid;

internal class IconAndNum : MonoBehaviour
{
    [SerializeField]
    private Icon icon;
    [SerializeField]
    private Text num;

    public void BindData(IconAndNumViewData vd)
    {
        icon.gameObject.BindActive(vd.ShowIcon);
        num.gameObject.BindActive(vd.ShowNum);
        icon.BindName(vd.IconName, true);
        num.BindText(vd.NumStr);
    }
}
