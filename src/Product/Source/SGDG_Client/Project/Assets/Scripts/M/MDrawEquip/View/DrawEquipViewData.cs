/*
 * Holds the observable state of the equipment-draw screen. This covers localized button labels,
 * cost and remaining-resource strings, visibility flags for the free, one-time and nine-time draw
 * buttons, the selected box type, signals for box selection and the reward effect, and a
 * per-box-type map of child view data. Init creates every value with its starting content. The
 * panel binds to these values and the view writes to them.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;


namespace Assets.Src.SG.M.MDrawEquip.View
{
    class DrawEquipViewData : BasicPanelViewData
    {
        public ObsVal<TreasureBoxType> SelectBoxType { get; private set; }

        public ObsVal<string> ShowEquipBtnText { get; private set; }

        public ObsVal<string> DrawNineTimeBtnText { get; private set; }

        public ObsVal<string> DrawOneTimeBtnText { get; private set; }

        public ObsVal<string> FreeBtnText { get; private set; }

        public ObsVal<string> LeftResDesc { get; private set; }

        public ObsVal<string> NineTimeCost { get; private set; }

        public ObsVal<string> OneTimeCost { get; private set; }

        public ObsVal<bool> ShowFreeBtn { get; private set; }

        public ObsVal<bool> ShowOneTimeBtn { get; private set; }

        public ObsVal<bool> ShowNineTimeBtn { get; private set; }

        public ObsVal<string> FreeNumStr { get; private set; }

        public DrawEquipRewardViewData RewardViewData { get; private set; }

        public ObsSignal<TreasureBoxType> SelectSignal { get; private set; }

        public ObsSignal<bool> ShowRewardEffect { get; private set; }

        public ObsVal<bool> ShowingEffect { get; private set; }

        public ObsDictionary<TreasureBoxType, DrawEquipBoxViewData> BoxMap { get; private set; }

        /// <summary>
        /// Returns the view data for a box type, adding a new entry to BoxMap the first time that
        /// type is asked for. Later calls for the same type get the same object back, and the map
        /// only ever holds types that have been requested.
        /// </summary>
        public DrawEquipBoxViewData GetBoxVD(TreasureBoxType type)
        {
            if (!BoxMap.ContainsKey(type))
            {
                BoxMap.Add(type, NewData<DrawEquipBoxViewData>());
            }
            return BoxMap[type];
        }

        protected override void Init()
        {
            base.Init();
            // Init runs first, then Title, which is declared on the base class, is given the
            // localized draw-screen title.
            Title = NewVal<string>((string)Local.Ins["DRAW_EQUIP_TITLE"]);
            // The normal equip treasure starts as the selected box until a selection changes it.
            SelectBoxType = NewVal<TreasureBoxType>(TreasureBoxType.NORMAL_EQUIP_TREASURE);
            ShowEquipBtnText = NewVal<string>((string)Local.Ins["DRAW_EQUIP_SHOW_EQUIP_BTN"]);
            DrawNineTimeBtnText = NewVal<string>((string)Local.Ins["DRAW_EQUIP_DRAW_NINE_TIME_BTN"]);
            DrawOneTimeBtnText = NewVal<string>((string)Local.Ins["DRAW_EQUIP_DRAW_ONE_TIME_BTN"]);
            FreeBtnText = NewVal<string>((string)Local.Ins["DRAW_EQUIP_FREE_BTN"]);
            // The cost and resource strings start empty and stay blank on screen until something
            // writes to them.
            LeftResDesc = NewVal<string>(string.Empty);
            NineTimeCost = NewVal<string>(string.Empty);
            OneTimeCost = NewVal<string>(string.Empty);
            // All three draw buttons start hidden.
            ShowFreeBtn = NewVal<bool>(false);
            ShowOneTimeBtn = NewVal<bool>(false);
            ShowNineTimeBtn = NewVal<bool>(false);
            ShowingEffect = NewVal<bool>(false);
            FreeNumStr = NewVal<string>(string.Empty);
            // BoxMap must exist before GetBoxVD is called, so Init has to run before any box view
            // data is requested.
            BoxMap = NewDic<TreasureBoxType, DrawEquipBoxViewData>();
            SelectSignal = NewSignal<TreasureBoxType>();
            ShowRewardEffect = NewSignal<bool>();
            RewardViewData = NewData<DrawEquipRewardViewData>();
        }
    }
}
