/*
 * Shows the warehouse tip popup's production description and effect description. WRTipView binds
 * it to WRTipViewData after loading its prefab.
 */
using Assets.Src.SG.M.MWarehouseReserve.View;
using UnityEngine;
using UnityEngine.UI;

class WRTipPanel : MonoBehaviour
{
    public Text resDescText;

    public Text effDescText;

    public void BindData(WRTipViewData data)
    {
        resDescText.BindText(data.ResDesc);
        effDescText.BindText(data.EffDesc);
    }
}
