/*
 * Attaches link view data to this object's visual element and binds its Text to the link text.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.M.MCommon.MText;

class LinkText : MonoBehaviour {

    public void BindData(LinkTextViewData vd) {
        gameObject.GetVisualElement().Data = vd;
        gameObject.GetComponent<Text>().BindText(vd.Text);
    }
}
