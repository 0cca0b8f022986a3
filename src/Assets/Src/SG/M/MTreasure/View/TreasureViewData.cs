/*
 * Holds the observable state of the treasure panel that TreasurePresenter writes and the bound
 * prefab displays. Init creates every field with a default, fills the tab bar from a localized
 * list, and sets up the child view data for the box list, award display and cost icons.
 */
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;
using UnityEngine.UI;
using SLua;
using System;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTreasure.View
{
    class TreasureViewData : BasicTabbarPanelViewData
    {
        /// <summary>
        /// Initialised from the configured maximum award count.
        /// </summary>
        public ObsVal<int> MaxNum { get; private set; }
        /// <summary>
        /// 寻宝总体description
        /// </summary>
        public ObsVal<string> TotalDesc { get; private set; }
        /// <summary>
        /// 寻宝花费的道具和资源的描述
        /// </summary>
        public ObsVal<string> CostDesc { get; private set; }
        /// <summary>
        /// 总「神器」的拥有数量道具和资源的描述
        /// </summary>
        public ObsVal<string> HaveDesc { get; private set; }
        /// <summary>
        /// 抽取一次的消耗
        /// </summary>
        public ObsVal<string> DrawCostDesc { get; private set; }

        public ObsVal<string> BuyCostDesc { get; private set; }

        public ObsVal<string> NineTimeCostDesc { get; private set; }
        /// <summary>
        /// 购买按钮的文字描述
        /// </summary>
        public ObsVal<string> BuyBtnText { get; private set; }
        /// <summary>
        /// 免费按钮的文字描述
        /// </summary>
        public ObsVal<string> FreeBtnText { get; private set; }

        public ObsVal<bool> ShowBtnPanel { get; private set; }

        public ObsVal<bool> ShowNineTimeConfirmBtn { get; private set; }

        public ObsVal<bool> ShowFreeBtn { get; private set; }

        public ObsVal<bool> ShowBuyBtn { get; private set; }

        /// <summary>
        /// Current hunt type, starting at the normal hunt. The presenter reads it for every cost
        /// and model lookup.
        /// </summary>
        public ObsVal<TreasureBoxType> Type { get; private set; }
        /// <summary>
        /// Index of the last box the player clicked; the presenter passes it with every open
        /// request.
        /// </summary>
        public ObsVal<int> Index { get; private set; }
        public ListViewData<TreasureBoxViewData> BoxList { get; private set; }
        public ShowAwardViewData ShowAwardVD { get; private set; }
        public IconAndNumViewData GoodsNumVD { get; private set; }
        public IconAndNumViewData ResNumVD { get; private set; }

        public TreasureViewData()
        {
            
        }

        /// <summary>
        /// Every field starts with a default value. The text fields begin empty until the
        /// presenter's first UpdateData call fills them.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            MaxNum = NewVal((int)Local.Ins["TREASURE_VIEW_MAX_AWARD_NUM"]);
            Title = NewVal(Local.Ins["TREASURE_VIEW_TITLE"].To<string>());
            TotalDesc = NewVal(string.Empty);
            CostDesc = NewVal(string.Empty);
            HaveDesc = NewVal(string.Empty);
            DrawCostDesc = NewVal(string.Empty);
            BuyCostDesc = NewVal(string.Empty);
            NineTimeCostDesc = NewVal(string.Empty);
            FreeBtnText = NewVal(Local.Ins["TREASURE_VIEW_FREE_BTN_TEXT"].To<string>());
            BuyBtnText = NewVal(Local.Ins["TREASURE_VIEW_BUY_BTN_TEXT"].To<string>());
            ShowBtnPanel = NewVal(false);
            ShowFreeBtn = NewVal(false);
            ShowBuyBtn = NewVal(false);
            ShowNineTimeConfirmBtn = NewVal(false);

            Type = NewVal<TreasureBoxType>(TreasureBoxType.NORMAL_HUNT_TREASURE);
            "TREASURE_VIEW_TABBAR_NAME".GetLan().SplitByChar(',', StringSplitOptions.None).Stream().ForEach(tab =>
            {                
                // Tabs are added in list order, so the first name becomes index 0, the normal
                // hunt, in SelectTab. StringSplitOptions.None keeps empty entries, and each one
                // still adds a tab.
                Tabbar.AddTab(tab);
            });
            Index = NewVal(0);
            BoxList = NewData<ListViewData<TreasureBoxViewData>>();
            ShowAwardVD = NewData<ShowAwardViewData>();
            GoodsNumVD = NewData<IconAndNumViewData>();
            ResNumVD = NewData<IconAndNumViewData>();
        }
    }
}
