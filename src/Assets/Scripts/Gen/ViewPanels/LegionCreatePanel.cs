/*
 * Drives a two-tab legion screen: one tab lists existing legions with a search box, and the other
 * holds the form for founding a new legion. BindData binds the tab bar and shows the content
 * objects that ContentVisible selects. It then fills both tabs on every call, whether they are
 * visible or not. List rows are built by scroll and list panels, which call back with a spawned
 * GameObject and its row data; each callback hands that data to the row's own component.
 */
using System;
using System.Collections.Generic;
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionCreatePanel
/// </summary>
class LegionCreatePanel : MonoBehaviour
{
    [SerializeField]
    TabbarPanel tabbar;
    [SerializeField]
    List<GameObject> contentList;
    [SerializeField]
    Text rankText;
    [SerializeField]
    Text nameText;
    [SerializeField]
    Text levelText;
    [SerializeField]
    Text numText;
    [SerializeField]
    Text powerText;
    [SerializeField]
    Text infoText;
    [SerializeField]
    InputField searchInput;
    [SerializeField]
    Text searchBtnText;
    [SerializeField]
    ScrollViewPanel scrollView;
    [SerializeField]
    GameObject nextContainer;
    [SerializeField]
    Text nameInfoText;
    [SerializeField]
    InputField nameInput;
    [SerializeField]
    Text noticeText;
    [SerializeField]
    InputField noticeInput;
    [SerializeField]
    Text typeText;
    [SerializeField]
    Toggle autoJoin;
    [SerializeField]
    Text autoJoinText;
    [SerializeField]
    Toggle join;
    [SerializeField]
    Text joinText;
    [SerializeField]
    Text costText;
    [SerializeField]
    Toggle normalCost;
    [SerializeField]
    ListPanel normalCostList;
    [SerializeField]
    Toggle goldCost;
    [SerializeField]
    ListPanel goldCostList;
    [SerializeField]
    Text createBtnText;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionCreateViewData viewData) {
        // The tab bar is bound first; the cast to IList<GameObject> makes the content objects use
        // the list overload of BindAllActive with the ContentVisible values.
        tabbar.BindData(viewData.Tabbar);
        ((IList<GameObject>)contentList).BindAllActive(viewData.ContentVisible);
        // The two update methods write disjoint fields and do not depend on each other, so their
        // order does not change the result.
        UpdateLegionList(viewData);
        UpdateLegionCreated(viewData);
    }
    
    private void UpdateLegionList(LegionCreateViewData viewData) {
        rankText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_RANK"];
        nameText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NAME"];
        levelText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_LEVEL"];
        numText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_MEMBER_NUM"];
        powerText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_POWER"];
        infoText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_INFO"];
        searchBtnText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_SEARCH"];
        searchInput.BindText(viewData.SearchInfo, true);
        // Each row the scroll view spawns must carry a LegionInfoItem component; the callback
        // fetches it and passes on that row's view data, which also tags the row for click events.
        scrollView.BindData(viewData.LegionInfoItemList.DataList, new Action<GameObject, Assets.Src.SG.M.MLegion.View.LegionInfoItemViewData>((item, data) => {
            LegionInfoItem dataItem = item.GetComponent<LegionInfoItem>();
            dataItem.BindData(data);
        }));
        // nextContainer is shown or hidden from ShowNext, independently of how many rows the list
        // holds.
        nextContainer.BindActive(viewData.ShowNext);
    }
    
    private void UpdateLegionCreated(LegionCreateViewData viewData) {
        nameInfoText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_NAME"];
        nameInput.BindText(viewData.NameInput, true);
        noticeText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_DECLARATION"];
        noticeInput.BindText(viewData.NoticeInput, true);
        typeText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_TYPE"];
        // The two join-type toggles bind to separate values, AutoJoin and NotAutoJoin, so the view
        // data holds both states rather than a single flag.
        autoJoin.BindIsOn(viewData.AutoJoin, true);
        autoJoinText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_TYPE_1"];
        join.BindIsOn(viewData.NotAutoJoin, true);
        joinText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_TYPE_2"];
        costText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_COST"];
        // Each cost option pairs a toggle with its own ListPanel of IconDescPanel rows; the normal
        // and gold options follow the same pattern.
        normalCost.BindIsOn(viewData.NormalCost, true);
        normalCostList.BindData(viewData.NormalCostList.DataList, new Action<GameObject, IconDescViewData>((item, data) => {
            IconDescPanel dataItem = item.GetComponent<IconDescPanel>();
            dataItem.BindData(data);
        }));
        goldCost.BindIsOn(viewData.GoldCost, true);
        goldCostList.BindData(viewData.GoldCostList.DataList, new Action<GameObject, IconDescViewData>((item, data) => {
            IconDescPanel dataItem = item.GetComponent<IconDescPanel>();
            dataItem.BindData(data);
        }));
        createBtnText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_BTN"];
    }
}
