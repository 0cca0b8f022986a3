/*
 * View data for a single award entry. It copies an award's item ID, quality background, name and
 * count into an item grid cell and text fields, and adds a right-side description when the item is
 * goods.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMission.View
{
    class MissionAwardItemViewData : ViewData      //  MissionAwardItemViewData
    {
        protected override void Init()
        {
            ItemGridVD = NewData<ItemGridViewData>();
            Name = NewVal(string.Empty);
            NumberText = NewVal(string.Empty);
            Number = NewVal<long>(0);
        }

        public ItemGridViewData ItemGridVD { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> NumberText { get; private set; }
        public ObsVal<long> Number { get; private set; }

        public void UpdateAward(Award award)
        {  
            ItemGridVD.SetItemID(award.ItemID);
            ItemGridVD.SetBgNameByQuality(award.Quality);
            Name.Value = award.Model.Name;
            Number.Value = award.Num;
            // The count is stored both as a number and as its string form for text display.
            NumberText.Value = award.Num.ToString();

            // Only GOODS items set the right-side description, read through a cast to GoodsModel;
            // other item types leave HasRightDesc and RightDesc as they already were.
            if (award.Model.ItemType == SGItemType.GOODS)
            {
                ItemGridVD.HasRightDesc.Value = true;
                ItemGridVD.RightDesc.Value = ((GoodsModel)(object)award.Model).ExtraDesc;
            }
        }
    }

}
