/*
 * Binds the treasure screen's view data onto its widgets in one pass: description texts, resource
 * counters, button visibility, the award pop-up and the box list. Each list item is driven by its
 * own TreasureBoxPanel. Most widgets follow observable values through Bind helpers, while the
 * confirm and nine-time button captions are set once from language keys.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTreasure.View;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Common = Assets.Src.Core.Common.Local;

internal class TreasurePanel : MonoBehaviour
{
    public GameObject tabbar;
    public Text totalDesc;
    public Text costDesc;
    public Text HaveDesc;
    public Text drawCostDesc;
    public Text buyCostDesc;
    public Text nineTimeCostDesc;
    public Button freeBtn;
    public Text freeBtnText;
    public Button buyBtn;
    public Text buyBtnText;

    public Text nineTimeBtnText;

    [SerializeField] private Button nineTimeConfirmBtn;
    [SerializeField] private Text nineTimeConfirmBtnText;
    public GameObject btnPanel;
    public ShowAwardPanel awardPanel;
    public ListPanel boxList;
    [SerializeField] private IconAndNum goodsNum;
    [SerializeField] private IconAndNum resNum;

    public void BindData(TreasureViewData vd)
    {
        // The tabbar field is a template. Each call clones it, attaches the clone to this panel's
        // game object with AddTo and binds the clone's TabbarPanel, so every call adds a new tab
        // bar and the template itself is never bound.
        tabbar.Clone().AddTo(gameObject,true).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData(vd.Tabbar);
        totalDesc.BindText(vd.TotalDesc);
        costDesc.BindText(vd.CostDesc);
        HaveDesc.BindText(vd.HaveDesc);
        goodsNum.BindData(vd.GoodsNumVD);
        resNum.BindData(vd.ResNumVD);
        buyCostDesc.BindText(vd.BuyCostDesc);
        drawCostDesc.BindText(vd.DrawCostDesc);
        nineTimeCostDesc.BindText(vd.NineTimeCostDesc);
        freeBtn.gameObject.BindActive(vd.ShowFreeBtn);
        buyBtn.gameObject.BindActive(vd.ShowBuyBtn);
        // The buy cost text shares ShowBuyBtn with the buy button, so the price is visible exactly
        // when the button is.
        buyCostDesc.gameObject.BindActive(vd.ShowBuyBtn);
        nineTimeConfirmBtnText.text=CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT");
        nineTimeBtnText.text = CommonExtensions.GetLan("TREASURE_VIEW_NINE_TIME_BTN_TEXT");
        freeBtnText.BindText(vd.FreeBtnText);
        buyBtnText.BindText(vd.BuyBtnText);
        nineTimeConfirmBtn.BindActive(vd.ShowNineTimeConfirmBtn);
        btnPanel.BindActive(vd.ShowBtnPanel);
        awardPanel.BindData(vd.ShowAwardVD);
        // Every object the list creates must carry a TreasureBoxPanel component; the callback
        // binds it to the matching item from BoxList.DataList.
        boxList.BindData(vd.BoxList.DataList, (obj, boxVD) => { obj.GetComponent<TreasureBoxPanel>().BindData(boxVD); });
    }
}
