/*
 * Holds the two observable texts of the tip popup. WRTipPresenter fills them through
 * UpdateResource, and WRTipPanel shows them.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRTipViewData : ViewData
    {
        protected override void Init()
        {
            ResDesc = NewVal(string.Empty);
            EffDesc = NewVal(string.Empty);
        }

        public ObsVal<string> ResDesc { get; private set; }

        public ObsVal<string> EffDesc { get; private set; }

        public void UpdateResource(Resource res, string gainDesc)
        {
            // ResDesc fills the produce template with the resource name and its formatted
            // production. EffDesc takes the gain text unchanged, which is empty when the resource
            // is not gaining.
            ResDesc.Value = "WAREHOUSE_RES_TIP_PRODUCE_DESC".GetLan().Formatx(res.Name, res.ProduceNum.Format_resource());
            EffDesc.Value = gainDesc;
        }
    }
}
