/*
 * Binds the scroll view to the shop goods list, so that every row object created for an entry has
 * its ShopGoodsItem bound to that entry's view data.
 */
using UnityEngine;
using Assets.Src.SG.M.MShop.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using SLua;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MShop.Visual
{
	class ShopGoodsContainer : MonoBehaviour
	{		
		public ScrollViewPanel scrollViewPanel;
			
		public void BindData (ShopViewData data)
		{		
			scrollViewPanel.BindData<ShopGoodsViewData> (data.ShopGoodsList.DataList, delegate(GameObject obj, ShopGoodsViewData vd) {
				obj.GetComponent<ShopGoodsItem> ().BindData (vd);
			});
		}
	}
}
