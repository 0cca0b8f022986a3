/*
 * Passes one award entry's grid view data to the serialized AwardGrid component.
 */
using Assets.Src.SG.M.MDrawEquip.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;
class DrawEquipAwardPanel : MonoBehaviour
{
    [SerializeField]
    private AwardGrid award;

    public void BindData(DrawEquipAwardViewData vd)
    {
        award.BindData(vd.AwardGrid);
    }
}
