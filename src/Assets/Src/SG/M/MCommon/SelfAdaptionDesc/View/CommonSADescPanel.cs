/*
 * Binds the panel's text to the description view data, so the text follows Desc.
 */
using Assets.Src.SG.M.MCommon.SelfAdaptionDesc.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自适应大小的说明框的 UI
/// </summary>
class CommonSADescPanel : MonoBehaviour
{
    [SerializeField]
    private Text desc;

    public void BindData(CommonSADescVD vd)
    {
        desc.BindText(vd.Desc);
    }
}
