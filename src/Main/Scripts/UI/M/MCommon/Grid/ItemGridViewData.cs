/*
 * Observable state for an item grid cell: icon, background and label sprite names, left and right
 * descriptions, stars, effect, red point and ids. SetItemID uses the item id as the icon name.
 * SetBgNameByQuality derives the sprite names, label color and effect index from one quality.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class ItemGridViewData : ViewData
    {
        protected override void Init()
        {
            ShowIcon = NewVal(true);
            IconName = NewVal(string.Empty);
            HasLeftDesc = NewVal(false);
            LeftDesc = NewVal(string.Empty);
            HasRightDesc = NewVal(false);
            RightDesc = NewVal(string.Empty);
            BgName = NewVal("iconBg_common");
            RightDescBg = NewVal("descBg_white");
            ItemID = new ObsVal<int>(0);
            ID = new ObsVal<long>(0);
            Star = NewData<StarListViewData>();
            ShowEffect = NewVal(false);
            ShowRedPoint = NewVal(false);
            EffectValue = NewVal(1);
        }

        public ObsVal<string> BgName { get; private set; }

        public void SetBgNameByQuality(Quality quality)
        {
            // A quality named Q gives "iconBg_q" and "descBg_q".
            BgName.Value = "iconBg_" + quality.GetName().ToLower();
            RightDescBg.Value = "descBg_" + quality.GetName().ToLower();
            // This recolors whatever RightDesc already holds, so text set before this call gets
            // the quality color.
            RightDesc.Value = RightDesc.Value.FormatColor(Qualitys.GetColor(quality));
            // IconEffect uses this value as a 1-based sheet index, so quality value 3 picks the
            // third sprite sheet.
            EffectValue.Value = (int)quality;
        }

        public void SetCommonBgName()
        {
            BgName.Value = "iconBg_common";
        }

        public void SetHeadBgName()
        {
            BgName.Value = "touxiangkuang";
        }

        public ObsVal<bool> ShowIcon { get; private set; }
        public ObsVal<bool> ShowRedPoint { get; private set; }
        public ObsVal<string> IconName { get; private set; }
        public StarListViewData Star { get; private set; }
        public ObsVal<bool> HasRightDesc { get; private set; }
        public ObsVal<string> RightDescBg { get; private set; }
        public ObsVal<string> RightDesc { get; private set; }
        public ObsVal<bool> ShowEffect { get; private set; }
        public ObsVal<int> EffectValue { get; private set; }
        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<long> ID { get; private set; }
        public void SetItemID(int itemID)
        {
            ItemID.Value = itemID;
            // For example, item 1001 gets the icon name "1001".
            IconName.Value = itemID.ToString();
        }
        public object Data { get; set; }
        public ObsVal<bool> HasLeftDesc { get; private set; }
        public ObsVal<string> LeftDesc { get; private set; }
    }
}
