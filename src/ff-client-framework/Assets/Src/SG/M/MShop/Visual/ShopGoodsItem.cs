/*
 * Binds one shop row's icon and texts to a ShopGoodsViewData and stores that data on the row's buy
 * button and icon catchers.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MShop.View;
using Assets.Src.SG.System.Visual;
using SLua;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MShop.Visual
{
	class ShopGoodsItem : MonoBehaviour
	{
		public ItemGrid icon;
		public Text nameText;
		public Text descText;
		public Text priceText;
		public UIEventCatcher buyBtnCatcher;
		public UIEventCatcher iconCatcher;
		
		public Text buyBtnText;
		
		public void BindData (ShopGoodsViewData vd)
		{
			icon.BindData (vd.ShopGoodsIcon);
			nameText.BindText (vd.Name);	
			descText.BindText (vd.Desc);	
			priceText.BindText (vd.PriceStr);
			buyBtnText.BindText (vd.BuyBtnText);
			
			// ShopView's click handlers read the catcher data back as ShopGoodsViewData, so these
			// assignments are what let a click find its goods.
			iconCatcher.Data = vd;
			buyBtnCatcher.Data = vd;
		}
	}
}
