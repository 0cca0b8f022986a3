/*
 * Holds view data for one warehouse resource row: icon, name with a storage-state tag, production
 * text, capacity label, progress bar, the Resource itself, and gain flags. WRPresenter calls
 * UpdateData for each warehouse resource and then sets IsGaining and GainDesc itself.
 * WarehouseReserveItem binds these fields to widgets.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MResources.Domain;
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRItemViewData : ViewData
    {
        protected override void Init()
        {
            Icon = NewData<ItemGridViewData>();
            // The capacity label is set once from localization here, and UpdateData never changes
            // it.
            CapacityText = NewVal<string>("WAREHOUSE_RESERVE_CAPACITY".GetLan());
            Name = NewVal(string.Empty);
            Production = NewVal(string.Empty);
            PBarViewData = NewData<ProgressBarViewData>();
            Resource = NewVal<Resource>(null);
            IsGaining = NewVal(false);
            GainDesc = NewVal(string.Empty);
        }

        public ItemGridViewData Icon { get; private set; }

        public ObsVal<string> CapacityText { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Production { get; private set; }

        public ProgressBarViewData PBarViewData { get; private set; }

        public ObsVal<Resource> Resource { get; private set; }

        public ObsVal<bool> IsGaining { get; private set; }

        public ObsVal<string> GainDesc { get; private set; }

        public void UpdateData(Resource res)
        {
            Icon.SetBgNameByQuality(res.Model.Quality);
            Icon.SetItemID(res.ItemID);

            Resource.Value = res;

            Name.Value = res.Model.Name;
            var state = string.Empty;

            // The state tag is chosen as follows: at or above MaxNumber gives STATE_3 in red,
            // above ProtectNum gives uncolored STATE_2, and anything else gives green STATE_1. The
            // last branch catches every remaining case. For example, with MaxNumber 1000 and
            // ProtectNum 200, a value of 1000 gives STATE_3, 500 gives STATE_2, and 200 gives
            // STATE_1.
            if (res.Number >= res.MaxNumber)
            {
                state = (string)Local.Ins["WAREHOUSE_RESERVE_RES_STATE_3"];
                state = state.FormatRed();
            }
            else if (res.Number > res.ProtectNum)
            {
                state = (string)Local.Ins["WAREHOUSE_RESERVE_RES_STATE_2"];
            }
            else if (res.Number <= res.ProtectNum)
            {
                state = (string)Local.Ins["WAREHOUSE_RESERVE_RES_STATE_1"];
                state = state.FormatGreen();
            }

            // Name was just reset to the model name above, so each call appends the tag to the
            // plain name. Repeated updates therefore do not stack tags.
            Name.Value = (string)Name + " " + state;

            Production.Value = "WAREHOUSE_RESERVE_RES_PRODUCTION".GetLan().Formatx(res.ProduceNum.Format_resource());

            var progressDesc = "WAREHOUSE_RESERVE_PROGRESS_DESC".GetLan().Formatx(res.Number.Format_resource(), res.MaxNumber.Format_resource());
            // Number is cast to float so the ratio keeps its fraction; for example, 250 / 1000
            // gives 0.25.
            var progress = (float)res.Number / res.MaxNumber;
            PBarViewData.Update(progress, progressDesc);
        }
    }

}
