/*
 * Binds SpeedUpViewData to the speed-up window: title, icon, name, countdown bar, gold cost and a
 * scroll list whose row objects must carry CommonShopGoodsItem.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.Visual;
using Assets.Src.SG.M.MCommon.ScrollView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MCommon.Produce.Visual {
    class SpeedUpPanel : MonoBehaviour {

        public Text titleText;

        public Icon icon;

        public Text nameText;

        public Text goldSpeedUpBtnText;

        public ProgressBarPanel cdBar;

        public ScrollViewPanel scrollViewPanel;

        public Text speedUpCostText;

        public void BindData(View.SpeedUpViewData data) {
            // The gold button label is set once from localized text, not bound.
            goldSpeedUpBtnText.text = CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_GOLD_SPEED_UP_BTN");
            icon.BindName(data.IconName, false);
            titleText.BindText(data.Title);
            nameText.BindText(data.Name);
            cdBar.BindData(data.CDBar);
            scrollViewPanel.BindData(data.ShopGoodsList.DataList, (GameObject obj, CommonShopGoodsItemViewData vd) => {
                obj.GetComponent<CommonShopGoodsItem>().BindData(vd);
            });
            speedUpCostText.BindText(data.SpeedUpCost);
        }
    }
}
