/*
 * Presenter for the gain view. UpdateInfo rebuilds the row view data from every gain and its
 * cooldown state. BuyGain turns a gain's shop goods ID list into shop goods and opens the
 * multi-goods dialog. While the view is active, GAIN_CD trigger steps and completions re-run
 * UpdateInfo, so the cooldown bars stay current.
 */
using System;
using System.Linq;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MShop;
using System.Collections.Generic;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MGain.Domain;
using FF.Event;

namespace Assets.Src.SG.M.MGain.View {
    class GainPresenter : Presenter {
        [Inject]
        private GainViewData mGVD;

        [Inject]
        private GainService mGS;
        
        [Inject]
        private ShopService mShopService;

		[Inject]
		private TimeTriggerEventGroup mTTEG;

        public void UpdateInfo() {
			// One row per gain, in the order of GainService.GainList.
			mGVD.GainItemList.RefreshDataList(mGS.GainList, (data, gain) => {
                data.Icon.HasRightDesc.Value = false;
                data.Icon.SetItemID(gain.ItemID);
                data.Desc.Value = gain.DetailDesc;

                // Only a gain with an unfinished trigger gets a progress value and a formatted
                // remaining time; otherwise Used is false, and GainItem hides the bar.
                if (gain.TimeTrigger.IsNotNull() && !gain.TimeTrigger.Completed) {
                    data.CDBar.Update(gain.TimeTrigger.CurrSchedule,
                                      gain.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
                    data.Used.Value  = true;
                }else {
                    data.Used.Value = false;
                }
            });
        }

        public void CheckVIP() {
            ViewFacade.OpenVip();
        }

        public void CheckRes() {
			ViewFacade.OpenWarehouseReserve();
        }

		public void BuyGain(int itemID){
			Gain gain = mGS.GetGain(itemID);
			// Normal shop goods are indexed by ItemID for the lookup below.
			IDictionary<int,ShopGoods> dic = mShopService.GetShopGoodsList(ShopType.NORMAL).Stream().ToDic(goods => goods.ItemID, goods=>goods);
			// For example, "101,102" is split, parsed to 101 and 102, and each is looked up in the
			// normal shop goods. A non-numeric entry or an ID missing from that shop throws here.
			IList<ShopGoods> goodsList = gain.ShopGoodsItemIDs.Split(',').Stream().Map(Convert.ToInt32).Map(i=>dic[i]).ToList();
			ViewFacade.OpenCommonMoreGoodsUsed(goodsList);
		}

		/// <summary>
		/// Handlers are added on activation and removed on deactivation, so the list refreshes only
		/// while the view is active.
		/// </summary>
		public override void OnViewActivated () {
			mTTEG.onStep.AddHandler(TimeTriggerdHandler);
			mTTEG.onCompleted.AddHandler(TimeTriggerdHandler);
		}

		public override void OnViewDeactivate () {
			mTTEG.onStep.RemoveHandler(TimeTriggerdHandler);
			mTTEG.onCompleted.RemoveHandler(TimeTriggerdHandler);
		}

		/// <summary>
		/// Handles trigger events of every type and ignores all but GAIN_CD.
		/// </summary>
		private void TimeTriggerdHandler(TimeTrigger sender){
			if (sender.Type == TimeTriggerType.GAIN_CD) {
				UpdateInfo();
			}
		}
    }
}
