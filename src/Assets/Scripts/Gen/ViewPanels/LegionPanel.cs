/*
 * Binds the legion main panel: the tab bar, the visibility of each page's content object, the info
 * page, the function list, the legion list with its search box, and the mail list. Each scroll
 * view gets a callback that looks up the item component on a cloned row and binds that row's data.
 * The legion list page also writes its column headers and search button text from localized
 * strings on every bind.
 */
using System;
using System.Collections.Generic;
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MMail.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionPanel：军团主界面（信息、功能、军团列表、军团邮件四页）
/// </summary>
class LegionPanel : MonoBehaviour
{
    public TabbarPanel tabbar;
    public List<GameObject> contentList;
    public LegionInfoContainer infoContainer;
    public ScrollViewPanel funcScrollView;
    public Text rankText;
    public Text nameText;
    public Text levelText;
    public Text numText;
    public Text powerText;
    public InputField searchInput;
    public Text searchBtnText;
    public ScrollViewPanel legionScrollView;
    public GameObject nextContainer;
    public ScrollViewPanel mailScrollView;

    public void BindData(LegionViewData viewData) {
        tabbar.BindData(viewData.Tabbar);
        ((IList<GameObject>)contentList).BindAllActive(viewData.ContentVisible);
        infoContainer.BindData(viewData.Info);
        // ScrollViewPanel clones one row per entry and calls this callback for each added or
        // updated entry, so row binding happens only here.
        funcScrollView.BindData(viewData.Func.FuncItemList.DataList, new Action<GameObject, LegionFuncItemViewData>((item, data) => {
            item.GetComponent<LegionFuncItem>().BindData(data);
        }));
        UpdateLegionList(viewData);
        mailScrollView.BindData(viewData.MailList.DataList, new Action<GameObject, MailInfoViewData>((item, data) => {
            item.GetComponent<MailItem>().BindData(data);
        }));
    }

    private void UpdateLegionList(LegionViewData viewData) {
        // The header labels are plain assignments, not bindings, so they pick up the current
        // language only when BindData runs.
        rankText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_RANK"];
        nameText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NAME"];
        levelText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_LEVEL"];
        numText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_MEMBER_NUM"];
        powerText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_POWER"];
        searchBtnText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_SEARCH"];
        searchInput.BindText(viewData.SearchInfo, true);
        legionScrollView.BindData(viewData.LegionInfoItemList.DataList, new Action<GameObject, LegionInfoItemViewData>((item, data) => {
            item.GetComponent<LegionInfoItem>().BindData(data);
        }));
        nextContainer.BindActive(viewData.ShowNext);
    }
}
