/*
 * Binds one shielded player's head and name, and stores the row data on the delete button so the
 * click handler knows which player to remove.
 */
using UnityEngine;
using Assets.Src.SG.M.MChat.View.Shield;
using UnityEngine.UI;

class ChatShieldPlayerItem : MonoBehaviour
{
    [SerializeField]
    ItemGrid head;

    [SerializeField]
    Text Name;

    [SerializeField]
    Button deleteBtn;

    public void BindData(ChatShieldPlayerViewData vd)
    {
        head.BindData(vd.Head);
        Name.BindText(vd.ShowName);

        deleteBtn.GetVisualElement().Data = vd;
    }
}
