/*
 * Observable display state for one treasure box card. Init sets blank or default values, including
 * a localized tip and the NORMAL_EQUIP_TREASURE type. Update copies a DrawEquipBox into the values
 * and rebuilds its quality list.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MDrawEquip.Domain;

namespace Assets.Src.SG.M.MDrawEquip.View
{
    class DrawEquipBoxViewData : ViewData
    {

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> FreeDesc { get; private set; }
        public ObsVal<string> GainAwardTip { get; private set; }
        public ObsVal<TreasureBoxType> Type { get; private set; }
        public ObsVal<string> NeedTimes { get; private set; }
        public ObsVal<string> CostStr { get; private set; }
        public ObsVal<int> CostGoodsItemID { get; private set; }
        public ObsVal<bool> ShowGainPurpleDesc { get; private set; }
        public ObsVal<bool> ShowGainPurpleNeedTimes { get; private set; }


        public ListViewData<DrawEquipQualityViewData> QualityList { get; private set; }
        public ObsVal<float> Gap { get; private set; }

        protected override void Init()
        {
            Title = NewVal<string>(string.Empty);
            FreeDesc = NewVal<string>(string.Empty);
            GainAwardTip = NewVal<string>((string)Local.Ins["DRAW_EQUIP_BOX_GAIN_AWARD_TIP"]);
            Type = NewVal(TreasureBoxType.NORMAL_EQUIP_TREASURE);
            NeedTimes = NewVal<string>(string.Empty);
            CostStr = NewVal<string>(string.Empty);
            CostGoodsItemID = NewVal(0);
            ShowGainPurpleDesc = NewVal<bool>(false);
            ShowGainPurpleNeedTimes = NewVal<bool>(false);

            QualityList = NewData<ListViewData<DrawEquipQualityViewData>>();
            Gap = NewVal<float>(0);
        }

        public void Update(DrawEquipBox box)
        {
            Title.Value = box.Name;
            Type.Value = box.Model.BoxType;
            // The remaining draw count is shown as text formatted in green.
            NeedTimes.Value = box.NeedTimes.ToString().FormatGreen();
            // These two flags are mutually exclusive and apply only to HIGH_EQUIP_TREASURE boxes.
            // A NeedTimes of 0 shows the description, and a value such as 3 shows the remaining
            // count instead. For every other box type both stay false.
            ShowGainPurpleDesc.Value = box.NeedTimes == 0 && box.Model.BoxType == TreasureBoxType.HIGH_EQUIP_TREASURE;
            ShowGainPurpleNeedTimes.Value = box.NeedTimes > 0 && box.Model.BoxType == TreasureBoxType.HIGH_EQUIP_TREASURE;
            this.Gap.Value = box.Gap;

            // Each quality entry gets its name and a background chosen by quality, with the item
            // icon hidden so only the quality frame shows.
            QualityList.RefreshDataList(box.QualityList, (vd, quality) =>
            {
                vd.EquipQuality.Value = quality;
                vd.Name.Value = quality.GetQualityName();
                vd.Icon.SetBgNameByQuality(quality);
                vd.Icon.ShowIcon.Value = false;
            });

            // Cleared on every update, whatever the box state.
            FreeDesc.Value = string.Empty;
        }
    }
}
