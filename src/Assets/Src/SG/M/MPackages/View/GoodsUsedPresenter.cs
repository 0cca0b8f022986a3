/*
 * Fills GoodsUsedViewData for the popup that picks how many of one goods to use, and sends the
 * chosen amount to PackagesService. GoodsUsedView calls UpdateGoods after loading and UseGoods
 * when the use button is clicked.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages.View;
using FF.IOC.Injection;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event;

namespace Assets.Src.SG.M.MPackages.View
{
    internal class GoodsUsedPresenter : Presenter
    {
        [Inject]
        private GoodsUsedViewData viewData;

        [Inject]
        private PackagesService ps;

        public void UpdateGoods(Goods goods)
        {
            string nameText = goods.Name;
            if (goods.ExtraDesc.IsNotBlank())
            {
                // Extra description is appended in brackets, as in the packages list.
                nameText += "[" + goods.ExtraDesc + "]";
            }
            viewData.NameInfo.Value
                = nameText;
            viewData.DescInfo.Value
                = goods.DetailDesc;
            // Both arguments are the held Number, cast from long to int.
            viewData.NumBar.Update(
                (int)goods.Number,
                (int)goods.Number);
            string numInfo = (string)Local.Ins["TIPS_NUMBER"];
            viewData.NumInfo.Value = numInfo + viewData.NumBar.CurrValue.Value;
            viewData.Icon.HasLeftDesc.Value = false;
            viewData.Icon.HasRightDesc.Value = false;
            viewData.Icon.SetBgNameByQuality((Quality)goods.Quality);
            viewData.Icon.SetItemID(goods.ItemID);
        }

        public void UseGoods(int itemID)
        {
            // The slider's current value is the amount sent. The popup closes right away, without
            // waiting for the server result.
            ps.UseGoods(itemID, (int)viewData.NumBar.CurrValue.Value);
            CloseView();
        }

        public override void OnViewActivated()
        {
            // Keeps the number label in step with the slider as the user drags it.
            viewData.NumBar.CurrValue.OnChanged.AddHandler(() =>
            {
                string numInfo = (string)Local.Ins["PACKAGES_PACKAGESVIEW_NUMBER"];
                viewData.NumInfo.Value = numInfo + viewData.NumBar.CurrValue.Value;
            });
        }
    }
}
