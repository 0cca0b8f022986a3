using Assets.Src.SG.M.MCommon.Desc;
using FF.Event.DataBinding;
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
