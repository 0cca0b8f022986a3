/*
 * Fills the capital war ready screen from a CapitalWarReadyViewData. Fixed labels are looked up by
 * localization key, and per-battle values are bound from the view data. The rank list goes to a
 * scroll view whose item callback binds each row. All widget references are assigned in the Unity
 * inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCapitalWar.View;

internal class CapitalWarReadyPanel : MonoBehaviour
{
    [SerializeField]
    private Text attackText;

    [SerializeField]
    private Text defendText;

    [SerializeField]
    private Text btn1Text;

    [SerializeField]
    private Text btn2Text;

    [SerializeField]
    private Text rankText;

    [SerializeField]
    private Text rankNameText;

    [SerializeField]
    private Text legionText;

    [SerializeField]
    private Text powerText;

    [SerializeField]
    private ScrollViewPanel scrollView;

    [SerializeField]
    private GameObject nextContainer;

    [SerializeField]
    private Text timeText;
    [SerializeField]
    private Text capicityText;

    [SerializeField]
    private Text coinBtnText;
    [SerializeField]
    private Text coinCostText;

    [SerializeField]
    private Text goldBtnText;
    [SerializeField]
    private Text goldCostText;


    /// <summary>
    /// Every serialized reference must be assigned before this runs, or the first unset one throws
    /// when it is used.
    /// </summary>
    public void BindData(CapitalWarReadyViewData viewData)
    {
        attackText.BindText(viewData.AttackText);
        defendText.BindText(viewData.DefendText);

        // Button and column header labels are localized strings set directly; unlike the fields
        // above, they do not come from viewData.
        btn1Text.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_ATTACK");
        btn2Text.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_DEFEND");
        rankText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_RANK");
        rankNameText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_NAME");
        legionText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_LEGION");
        powerText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_POWER");

        // Each rank row object must carry a CapitalWarRankItem component; otherwise GetComponent
        // returns null and the BindData call throws.
        scrollView.BindData<CapitalWarRankItemViewData>(viewData.RankItemList.DataList, (item, data) =>
        {
            item.GetComponent<CapitalWarRankItem>().BindData(data);
        });

        // The next-round section's visibility follows the ShowNext flag.
        nextContainer.BindActive(viewData.ShowNext);

        timeText.BindText(viewData.TimeText);
        capicityText.BindText(viewData.CapicityText);
       
        // The coin and gold buttons each pair a localized label with a cost string taken from the
        // view data.
        coinBtnText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_COIN_BTN");
        coinCostText.BindText(viewData.CoinCostText);
        goldBtnText.text = CommonExtensions.GetLan("CAPITAL_WAR_READY_VIEW_GOLD_BTN");
        goldCostText.BindText(viewData.GoldCostText);
    }
}
