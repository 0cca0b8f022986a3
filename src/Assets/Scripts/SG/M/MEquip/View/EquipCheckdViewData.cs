/*
 * Holds the observable state the equip detail panel binds to: the grid item, texts for power,
 * category, star and strength, ability lines and three button flags.
 * EquipCheckedPresenter.UpdateInfo overwrites every field.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipCheckedViewData : ViewData
    {

        protected override void Init()
        {
            Power = NewVal<string>(string.Empty);
            AbilityDescList = NewList<string>();
            Category = NewVal<string>(string.Empty);
            Stren = NewVal<string>(string.Empty);
            Star = NewVal<string>(string.Empty);
            // These defaults show decompose and put-on and hide take-off until UpdateInfo sets the
            // real flags.
            CanDecompose = NewVal<bool>(true);
            ShowPutBtn = NewVal<bool>(true);
            ShowTakeBtn = NewVal<bool>(false);
            EquipItem = NewData<AwardGridViewData>();
        }

        public AwardGridViewData EquipItem { get; private set; }
        public ObsList<string> AbilityDescList { get; private set; }
        public ObsVal<string> Power { get; private set; }
        public ObsVal<string> Category { get; private set; }
        public ObsVal<string> Stren { get; private set; }
        public ObsVal<string> Star { get; private set; }
        public ObsVal<bool> CanDecompose { get; private set; }
        public ObsVal<bool> ShowPutBtn { get; private set; }
        public ObsVal<bool> ShowTakeBtn { get; private set; }

    }
}
