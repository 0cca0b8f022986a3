/*
 * Observable view data for the produce dialog. It holds the item ID; the title, name, owned-count,
 * time and slider texts; the chosen quantity; and whether production is allowed. It also has child
 * data for a horizontal slider, an action result, a capacity list and a goods icon. Init seeds
 * every value so bound widgets start with empty text instead of null.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.Capacity;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class ProduceViewData : ViewData
    {
        public ObsVal<int> ItemID
        {
            get;
            private set;
        }

        public ObsVal<string> Title
        {
            get;
            private set;
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }

        public ObsVal<string> OwnNumDesc
        {
            get;
            private set;
        }

        public ObsVal<string> TimeDesc
        {
            get;
            private set;
        }

        public ObsVal<int> CurrProduceNum
        {
            get;
            private set;
        }

        public ObsVal<bool> CanProduce
        {
            get;
            private set;
        }

        public HSliderViewData SliderViewData
        {
            get;
            private set;
        }

        public ObsVal<string> SliderDesc
        {
            get;
            private set;
        }

        public ActionResultViewData ActionResultViewData
        {
            get;
            private set;
        }

        public ListViewData<CapacityVisualViewData> BasicCapacityList
        {
            get;
            private set;
        }

        public ItemGridViewData GoodsIcon
        {
            get;
            private set;
        }

        public ObsVal<string> GoodsDesc
        {
            get;
            private set;
        }

        public ObsVal<string> SureBtnText
        {
            get;
            private set;
        }

        public ObsVal<string> IconName
        {
            get;
            private set;
        }

        protected override void Init()
        {
            // Each text value starts as string.Empty, so a widget bound before any update shows
            // blank text.
            this.ItemID = NewVal(0);
            this.Title = NewVal(string.Empty);
            this.Name = NewVal(string.Empty);
            this.OwnNumDesc = NewVal(string.Empty);
            this.TimeDesc = NewVal(string.Empty);
            // The chosen quantity starts at 1, so a freshly initialized dialog offers one unit
            // rather than zero.
            this.CurrProduceNum = NewVal(1);
            // Production stays disallowed until some caller sets CanProduce to true.
            this.CanProduce = NewVal(false);
            this.SliderDesc = NewVal(string.Empty);
            // The slider, action result, capacity list and goods icon are separate child data
            // objects. Widgets bind to their members, not to values on this class.
            this.SliderViewData = NewData<HSliderViewData>();
            this.ActionResultViewData = NewData<ActionResultViewData>();
            this.BasicCapacityList = NewData<ListViewData<CapacityVisualViewData>>();
            this.GoodsIcon = NewData<ItemGridViewData>();
            this.GoodsDesc = NewVal(string.Empty);
            // The confirm button text is looked up by its localization key once, when Init runs.
            this.SureBtnText = NewVal(CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT"));
            this.IconName = NewVal(string.Empty);
        }

        public void UpdataProduceData(Soldier soldier, IList<AttrData> capacityList, ActionResult result, bool isTransform)
        {
        }
    }
}
