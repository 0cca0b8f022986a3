/*
 * Fills the server-selection prefab from SelectServerViewData. It binds the recommended and
 * recently used entry items, then builds the tab list and scrolling server list with callbacks
 * that bind each spawned object. The three titles are set from localized keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGameEntry.View;

class SelectServerPanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    ServerEntryItem recommandEntry;

    [UnityEngine.SerializeField]
    ServerEntryItem latelyEntry;

    [UnityEngine.SerializeField]
    ListPanel tabList;

    [UnityEngine.SerializeField]
    ScrollViewPanel scrollViewPanel;

    [UnityEngine.SerializeField]
    Text title;
    [UnityEngine.SerializeField]
    Text recommandTitle;
    [UnityEngine.SerializeField]
    Text latelyTitle;

    public void BindData(SelectServerViewData vd)
    {
        recommandEntry.BindData(vd.RecommandServerVD);
        latelyEntry.BindData(vd.LatelyLoginServerVD);
        // The callback runs for each tab object; it needs a SelectServerTabItem component on the
        // list's item prefab.
        tabList.BindData(vd.TabListVD.DataList, (obj, tabVD) =>
        {
            obj.GetComponent<SelectServerTabItem>().BindData(tabVD);
        });
        // Same pattern for server entries, which need a ServerEntryItem component on each spawned
        // object.
        scrollViewPanel.BindData(vd.ServerListVD.DataList, (obj, entryVD) =>
        {
            obj.GetComponent<ServerEntryItem>().BindData(entryVD);
        });

        // These titles are assigned once through GetLan rather than bound, so they only change
        // when BindData runs again.
        this.title.text = "SELECT_SERVER_TITLE".GetLan();
        this.recommandTitle.text = "SELECT_SERVER_RECOMMAND_SERVER_TITLE".GetLan();
        this.latelyTitle.text = "SELECT_SERVER_LATELY_SERVER_TITLE".GetLan();

    }
 
}
