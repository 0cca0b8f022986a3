/*
 * Binds the panel listing attacks on the capital: title, tab bar, tab content visibility and the
 * attacker scroll list. It also binds the next button and its caption, the go-to-station caption
 * and the unhold description. The scroll view binds each row through UpdateItem, passing the row
 * object and its data.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.View.Capital;

internal class CapitalAttackedPanel : MonoBehaviour
{
    [SerializeField] private TabbarPanel tabbarPanel;
    [SerializeField] private List<GameObject> tabContent;
    [SerializeField] private Text title;
    [SerializeField] private ScrollViewPanel scrollViewPanel;
    [SerializeField] private Text nextBtnText;
    [SerializeField] private Button nextBtn;
    [SerializeField] private Text gotoStationBtnText;
    [SerializeField] private Text unHoldDesc;

    public void BindData(CapitalAttackedViewData vd)
    {
        title.BindText(vd.Title);

        tabbarPanel.BindData(vd.Tabbar);
        // ContentVisible drives the active state of the objects in tabContent through
        // BindAllActive.
        tabContent.BindAllActive(vd.ContentVisible);

        scrollViewPanel.BindData(vd.AttackedList.DataList, UpdateItem);

        nextBtnText.BindText(vd.NextBtnText);
        nextBtn.BindActive(vd.ShowNextBtn);
        gotoStationBtnText.BindText(vd.GotoStationBtnText);
        unHoldDesc.BindText(vd.UnHoldDesc);
    }

    private void UpdateItem(GameObject obj, CapitalAttackedItemVD vd)
    {
        obj.GetComponent<CapitalAttackedItem>().BindData(vd);   
    }
}
