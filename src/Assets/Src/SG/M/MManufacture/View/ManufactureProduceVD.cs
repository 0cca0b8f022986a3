/*
 * Fills the produce popup's fields from one goods item and its action result, with the count
 * preset to 1.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MManufacture.View
{
	internal class ManufactureProduceVD : ProduceViewData
	{
       public void UpdataProduceData(Goods goods, ActionResult result)
		{
			GoodsIcon.Data = goods;
			GoodsIcon.HasLeftDesc.Value = false;
			GoodsIcon.HasRightDesc.Value = false;
			GoodsIcon.SetItemID(goods.ItemID);
			GoodsDesc.Value = goods.DetailDesc;
			Title.Value = (string)Local.Ins["MANUFACTURE_PRODUCE_TITLE"];
			Name.Value = goods.Name.FormatColor (Qualitys.GetColor(goods.Quality));
			OwnNumDesc.Value = CommonExtensions.GetLan("MANUFACTURE_OWN_NUM").Formatx(goods.Number);
			TimeDesc.Value = goods.Model.ProduceTime.FormatTimeSpan (false, "d", "h", "m", "s");
			
			var maxOutput = goods.Model.MaxOutput;
			CurrProduceNum.Value = 1;
           // Whether production is allowed comes from the result passed in, before any count is
           // chosen.
           CanProduce.Value = result.Satisfied;
           
			// The slider starts at the count of 1, with the goods model's MaxOutput as its other
			// bound.
			SliderViewData.Update((int)CurrProduceNum, maxOutput);
			// The initial time text uses the time for a single item, since the count is 1.
			SliderDesc.Value = string.Format((string)Local.Ins["MANUFACTURE_PRODUCE_TOTAL_TIME_DESC"], TimeDesc.Value, CurrProduceNum.Value);
		}
	}
}
