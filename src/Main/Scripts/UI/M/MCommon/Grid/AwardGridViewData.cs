/*
 * Turns an Award into display values for an award cell: a quality-colored name, the count, info
 * text on the grid's right label, a star row for generals, and the item icon and quality
 * background.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MGeneral.Domain;

namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class AwardGridViewData : ViewData
    {
        protected override void Init()
        {
            ItemGrid = NewData<ItemGridViewData>();
            Name = NewVal(string.Empty);
            Info = NewVal(string.Empty);
            Num = NewVal(0L);
            ShowBg = NewVal(false);
        }

        public ObsVal<bool> ShowBg { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Info { get; private set; }

        public ItemGridViewData ItemGrid { get; private set; }

        public ObsVal<long> Num { get; private set; }

        public void Update(Award award)
        {
            Name.Value = award.Model.Name.FormatColor(Qualitys.GetColor(award.Quality));
            Num.Value = award.Num;
            ItemGrid.ShowIcon.Value = true;
            // Info text examples: goods with ExtraDesc "X" and Num 3 give "X*3", and with Num 1
            // give "X". Other items with Num 3 give "3", and with Num 1 give empty text, which
            // hides the right label.
            string infoStr = string.Empty;
            if (award.Model.ItemType == SGItemType.GOODS)
            {
                if (((GoodsModel)award.Model).ExtraDesc.IsNotBlank())
                {
                    infoStr += ((GoodsModel)award.Model).ExtraDesc;
                }
                if (award.Num > 1)
                {
                    if (infoStr != string.Empty)
                    {
                        infoStr += "*";
                    }
                    infoStr += award.Num;
                }
            }
            else
            {
                if (award.Num > 1)
                {
                    infoStr += award.Num;
                }
            }
            ItemGrid.ShowEffect.Value = false;
            // EffectValue is reset to 1 here, but SetBgNameByQuality at the end overwrites it with
            // the quality value.
            ItemGrid.EffectValue.Value = 1;
            ItemGrid.ShowEffect.Value = award.Model.IsShowGridEffect();
            if (award.Model.ItemType == SGItemType.GENERAL)
            {
                ItemGrid.Star.Init(5, false);
                int star = ((GeneralModel)award.Model).InitStar;
                // Each quality step holds five stars. InitStar 7 gives quality value (6/5)+2 = 3
                // and shows (6%5)+1 = 2 stars; InitStar 5 gives value 2 with 5 stars.
                Quality q = (Quality)((star - 1) / 5 + 2);
                ItemGrid.Star.SetStarIconName("star_" + q.GetName().ToLower());
                ItemGrid.Star.SetStarCount(((star - 1) % 5) + 1);
            }
            else {
                // Non-general items get an empty star row.
                ItemGrid.Star.Init(0, false);
            }
            ItemGrid.RightDesc.Value = infoStr.FormatColor(Qualitys.GetColor(award.Quality));
            ItemGrid.HasRightDesc.Value = infoStr.IsNotBlank();
            ItemGrid.SetItemID(award.ItemID);
            ItemGrid.SetBgNameByQuality(award.Quality);
        }
    }
}
