/*
 * Connects the buy dialog's widgets to a ShopGoodsBuyViewData. Each text is bound to one
 * observable value, while the icon and the quantity slider receive their own view data. After
 * BindData, the dialog updates itself whenever those values change.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MShop.View;
using Assets.Src.SG.System.Visual;
using SLua;

namespace Assets.Src.SG.M.MShop.Visual
{
	class ShopGoodsBuyPanel : MonoBehaviour
	{
		public Text titleText;
		public Text nameText;
		public Text descText;
		public ItemGrid icon;
		public Text siglePriceText;
		public Text numText;
		public HSliderPanel hSliderPanel;
		
		public Text totalPriceText;
		public Text ownGoldText;
		
		public Text buyBtnText;
		
		public void BindData (ShopGoodsBuyViewData vd)
		{
			icon.BindData (vd.ShopGoodsIcon);
			titleText.BindText (vd.Title);
			nameText.BindText (vd.Name);	
			descText.BindText (vd.Desc);	
			siglePriceText.BindText (vd.SinglePriceStr);	
			numText.BindText (vd.Number);
			totalPriceText.BindText (vd.TotalPriceStr);
			ownGoldText.BindText (vd.OwnGold);
			
			hSliderPanel.BindData (vd.HSliderViewData);
			buyBtnText.BindText (vd.BuyBtnText);
		}
	}
}
