/*
 * Binds one goods row: its item grid, its info text, and an icon tint and add marker that are both
 * driven by ShowBuy.
 */
using Assets.Src.SG.M.MGeneral.View;
using UnityEngine;
using UnityEngine.UI;

class GeneralGoodsItem : MonoBehaviour
{
    [SerializeField]
    private ItemGrid grid;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private GameObject addIcon;
    [SerializeField]
    private Text infoText;
    public void BindData(GeneralGoodsItemViewData viewData)
    {
        this.grid.BindData(viewData.ItemGrid);
        this.infoText.BindText(viewData.Info);
        // When ShowBuy is true, the icon is dimmed to grey and addIcon is shown. When it is false,
        // the icon is white.
        this.icon.Bind(viewData.ShowBuy, (showBuy)=>
            {
                if(showBuy)
                {
                    this.icon.color = Color.grey;
                }
                else
                {
                    this.icon.color = Color.white;
                }
            });
        this.addIcon.BindActive(viewData.ShowBuy);
    }
}
