/*
 * Binds a server tab's title and its selected or unselected images. It also stores the view data
 * on the visual element so click handlers can read the tab's MinIndex.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;
using UnityEngine.UI;

class SelectServerTabItem : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Text title;
    [UnityEngine.SerializeField]
    Image selected;
    [UnityEngine.SerializeField]
    Image unselect;

    public void BindData(SelectServerTabViewData vd)
    {
        // SelectServerView's TabItem click handler reads this data back through GetData.
        gameObject.GetVisualElement().Data = vd;
        title.BindText(vd.Title);
        selected.BindActive(vd.Selected);
        unselect.BindUnActive(vd.Selected);
    }
}
