/*
 * Binds the council's row list to a scroll view, and for each row object forwards its view data to
 * that row's GrandCouncilEntryItem component.
 */
using Assets.Src.SG.M.MGrandCouncil.View;
using UnityEngine;

class GrandCouncilPanel : MonoBehaviour
{
	public ScrollViewPanel scrollViewPanel;

	public void BindData(GrandCouncilViewData vd)
	{
		scrollViewPanel.BindData<GrandCouncilEntryItemVD>(vd.EntryItemList.DataList, UpdateItem);
	}

	void UpdateItem(GameObject obj, GrandCouncilEntryItemVD vd)
	{
		obj.GetComponent<GrandCouncilEntryItem>().BindData(vd);
	}
}
