/*
 * Binds the capital-occupy activity panel: title and description, one occupier name per capital
 * mark, and a scroll list whose rows are ActivityCapitalOccupyInfoPanel instances.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.View.CapitalOccupy;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.Server.Enum;

/// <summary>
/// 王都之争
/// </summary>
internal class ActivityCapitalOccupyPanel : ActivityBasicPanel
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text detailDesc;

    [SerializeField]
    private List<Text> nameList;

    [SerializeField]
    private List<CapitalMark> markList;

    [SerializeField]
    private List<UIEventCatcher> catcherList;

    [SerializeField]
    private ScrollViewPanel scrollPanel;

    public void BindData(ActivityCapitalOccupyViewData vd) {
        title.BindText(vd.Title);
        detailDesc.BindText(vd.DetailDesc);

        // markList, nameList and catcherList are parallel by index, so nameList and catcherList
        // must be at least as long as markList and kept in the same order; IndexOf returns the
        // first match, so a repeated mark reuses the first slot.
        this.markList.ForEach(i => {
            int index = this.markList.IndexOf(i);
            this.nameList[index].BindText(vd.GetOccupyName(i));
            // Stores the mark on the catcher's visual element, so code reading that element's Data
            // gets the matching mark.
            this.catcherList[index].GetVisualElement().Data = i;
        });

        this.scrollPanel.BindData(vd.InfoList.DataList, (GameObject obj, ActivityCapitalOccupyInfoViewData infoVD) => {
            obj.GetComponent<ActivityCapitalOccupyInfoPanel>().BindData(infoVD);
        });
    }
}
