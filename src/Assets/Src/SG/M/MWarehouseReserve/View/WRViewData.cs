/*
 * Holds observable data for the warehouse reserve panel: title, name, icon name, description and
 * resource rows. WRPresenter fills Desc and the row list, and WarehouseReservePanel binds the
 * rest.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            // Title is not created here, so base.Init must run first for Title.Value to be
            // assignable.
            base.Init();

            Title.Value = (string)Local.Ins["WAREHOUSE_RESERVE_TITLE"];
            Name = NewVal("WAREHOUSE_RESERVE_NAME".GetLan());
            Desc = NewVal(string.Empty);
            ResourcesItemList = NewData<ListViewData<WRItemViewData>>();
            // The localized icon name is lowercased before it is handed to Icon.BindName.
            IconName = NewVal("WAREHOUSE_RESERVE_ICON_NAME".GetLan().ToLower());
        }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ListViewData<WRItemViewData> ResourcesItemList { get; private set; }
    }

}
