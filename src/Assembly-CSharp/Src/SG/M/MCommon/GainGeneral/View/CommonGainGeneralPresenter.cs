/*
 * Fills the gain-general popup's data from a goods-use result. OnViewEnter takes the GoodsUseDTO
 * from args[0], and UpdateVD turns the used card into the main award with its detail text as the
 * caption. UpdateVD also turns the first produced item that is not a general into a
 * soul-conversion line. OnViewActivated then calls ShowAward on the award data.
 */
namespace Assets.Src.SG.M.MCommon.GainGeneral.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MPackages.Domain;
    using Assets.Src.SG.M.MResources.Domain;
    using Assets.Src.SG.M.MTreasure.View;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System.Visual;
    using FF.Event.Observable;
    using FF.IOC.Injection;

    internal class CommonGainGeneralPresenter : Presenter
    {
        [Inject]
        private CommonGainGeneralViewData mViewData;

        [Inject]
        private Assets.Src.SG.System.ItemService mItemService;
        public CommonGainGeneralPresenter()
        {
        }
        void UpdateVD(GoodsUseDTO dto)
        {
            var res = mItemService.CreateAward(new AwardDTO()
            {
                itemID = dto.useGoods.itemID,
                number = dto.useGoods.number
            });

            // Keeps the first produced award whose item type is not GENERAL; goods of [a general,
            // 5 of item X] give X*5.
            var souls = dto.goods.Stream().Map(i => mItemService.CreateAward(new AwardDTO()
            {
                itemID = i.itemID,
                number = i.number
            })).Filter(i => i.Model.ItemType != SGItemType.GENERAL).GetFirst().Value;
            
            mViewData.ShowAward.Update(res, 0);
            // The used item's model must be a GoodsModel, because the as-cast yields null
            // otherwise.
            mViewData.ShowAward.GainAwardText.Value = ((res.Model as GoodsModel).DetailDesc);

            // When no such award is found, SoulDesc keeps its earlier text.
            if (souls.IsNotNull())
            {
                mViewData.SoulDesc.Value = CommonExtensions.GetLan("COMMON_GAIN_GENERAL_CHANGE_TO_SOUL").Formatx((souls.Model.Name + "*" + souls.Num).FormatColor(Qualitys.GetColor(souls.Model.GetQuality())));
            }
        }
        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);
            UpdateVD((GoodsUseDTO)args[0]);
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            mViewData.ShowAward.ShowAward();
        }
    }

}
