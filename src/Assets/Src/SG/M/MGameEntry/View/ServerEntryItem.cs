/*
 * Binds one server entry's title and state text. It stores the view data on the visual element for
 * the ServerEntry click handler.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;
using UnityEngine.UI;

class ServerEntryItem : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Text title;
    [UnityEngine.SerializeField]
    Text state;

    public void BindData(SelectServerEntryViewData vd)
    {
        gameObject.GetVisualElement().Data = vd;
        title.BindText(vd.Title);
        state.BindText(vd.StateStr);
    }
}
