/*
 * Fills the general recruitment box panel: localized labels for the award list, lucky bar and draw
 * buttons, cost texts for the coin, gold and advance draws, and the award grids. The advance
 * container's visibility is bound to ShowAdvance and also shifts the coin and gold containers
 * horizontally.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class GeneralBoxPanel : MonoBehaviour
{
    public Text awardInfoText;
    public ListPanel awardContainer;

    public Text luckyText;
    public ProgressBarPanel luckyBar;
    public Text luckyInfoText;

    public GameObject coinContainer;
    public Text coinBtnText;
    public Text coinCostText;

    public GameObject goldContainer;
    public Text goldBtnText;
    public Text goldCostText;

    public GameObject advanceContainer;
    public Text advanceBtnText;
    public Text advanceCostText;

    public Text infoBtnText;

    public Text generalBtnText;
    
    public void BindData(GeneralBoxViewData viewData)
    {
        this.awardInfoText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_AWARD_INFO");
        this.awardContainer.BindData(viewData.AwardList.DataList,
            (GameObject item, AwardGridViewData data) => 
            item.GetComponent<AwardGrid>().BindData(data)
            );

        this.luckyText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_LUCKY");
        this.luckyBar.BindData(viewData.LuckyBar);
        this.luckyInfoText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_LUCKY_INFO");

        this.coinBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_COIN_BTN");
        this.coinCostText.BindText(viewData.CoinCost);

        this.goldBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_GOLD_BTN");
        this.goldCostText.BindText(viewData.GoldCost);

        this.advanceBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_ADVANCE_BTN");
        this.advanceCostText.BindText(viewData.AdvanceCost);

        this.infoBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_INFO_BTN");
        this.generalBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_GENERAL_BTN");

        // The callback receives the ShowAdvance value. Besides toggling the advance container, it
        // repositions the coin and gold containers, so their layout follows the same flag.
        this.advanceContainer.Bind(viewData.ShowAdvance, (show)=>
            {
                this.advanceContainer.SetActive(show.Value);
                Vector2 coinPos = this.coinContainer.GetRectTrans().anchoredPosition;
                Vector2 goldPos = this.goldContainer.GetRectTrans().anchoredPosition;
                // Only x changes, and y keeps its current value. With advance shown, coin sits at
                // -220 and gold at 0; without it, coin sits at -150 and gold at 150, symmetric
                // about zero.
                if(show)
                {
                    coinPos.x = -220;
                    goldPos.x = 0;
                }
                else
                {
                    coinPos.x = -150;
                    goldPos.x = 150;
                }
                // anchoredPosition yields a Vector2 copy, so the edited values must be written
                // back for the move to take effect.
                this.coinContainer.GetRectTrans().anchoredPosition = coinPos;
                this.goldContainer.GetRectTrans().anchoredPosition = goldPos ;
            });
    }
}
