/*
 * Binds one demand row: the icon, the name, the current and expected values, the satisfied or
 * unsatisfied icon, and the optional buy and open-building buttons.
 */
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class DemandResultPanel : MonoBehaviour
{
    [SerializeField]
    ItemGrid icon;

    public Text nameStr;
    public Text currValue;
    public Text expectValue;

    public GameObject satisfiedIcon;
    public GameObject unsatisfiedIcon;
    public GameObject goodsUsedBtn;
    public GameObject openBuildingBtn;

    public void BindData(DemandResultViewData vd)
    {
        icon.BindData(vd.ItemGrid);
        nameStr.BindText(vd.Name);
        currValue.BindText(vd.CurrStr);
        expectValue.BindText(vd.ExpectStr);

        // The icons bind to a flag and its negation, both set together in
        // DemandResultViewData.Update.
        satisfiedIcon.BindActive(vd.Satisfied);
        unsatisfiedIcon.BindActive(vd.Unsatisfied);

        if (goodsUsedBtn.IsNotNull())
        {
            // The button shows only when the demand can be bought, and its visual element holds
            // this row's view data.
            goodsUsedBtn.BindActive(vd.CanBuy);
            goodsUsedBtn.GetVisualElement().Data = vd;
        }

        if (openBuildingBtn.IsNotNull())
        {
            openBuildingBtn.BindActive(vd.BuildingSatisfied);
        }
    }

}
