/*
 * Binds the title and hands the robbed list to the scroll view. The scroll view calls UpdateItem
 * with each row object and its data to bind that row.
 */
using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.M.MWorld.View;

internal class BeRobbedPanel : MonoBehaviour
{
    [SerializeField] private Text title;
    [SerializeField] private ScrollViewPanel scrollPanel;

    public void BindData(BeRobbedViewData vd)
    {
        title.BindText(vd.TitleText);

        scrollPanel.BindData(vd.BeRobbedList.DataList, UpdateItem);
    }

    private void UpdateItem(GameObject obj, BeRobbedItemViewData vd)
    {
        obj.GetComponent<BeRobbedItem>().BindData(vd);
    }
}
