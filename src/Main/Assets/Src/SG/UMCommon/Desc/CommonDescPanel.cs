/*
 * Shows a description by binding its Text to the Desc value of CommonDescViewData.
 */
using Assets.Src.SG.M.MCommon.Desc;
using UnityEngine;
using UnityEngine.UI;

class CommonDescPanel : MonoBehaviour
{
    public Text desc;

    public void BindData(CommonDescViewData vd)
    {
        desc.BindText(vd.Desc);
    }
}
