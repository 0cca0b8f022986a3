/*
 * Sets up the shop panel from ShopViewData: it clones the tabbar template into the panel, ties the
 * visibility of the tab contents to the view data, and binds the goods container.
 */
using FF.IOC.Injection;
using FF.Event;
using FF.Worker;
using UnityEngine;
using FF.Event.Observable;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MShop.View;
using SLua;

namespace Assets.Src.SG.M.MShop.Visual
{
	class ShopPanel : MonoBehaviour
	{
		
		public GameObject tabbar;
		
		public List<GameObject> tabContent;
		
		public void BindData (ShopViewData data)
		{
			
			tabbar.Clone().AddTo(gameObject).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData (data.Tabbar);
	
			
			tabContent.BindAllActive (data.ContentVisible);
			
			// Only the first content object is bound to goods, and it must carry a
			// ShopGoodsContainer.
			tabContent[0].GetComponent<ShopGoodsContainer>().BindData(data);
		}
	}
}
