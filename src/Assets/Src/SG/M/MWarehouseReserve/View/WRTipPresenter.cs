/*
 * When the tip popup loads, copies the resource and gain description from its open arguments into
 * WRTipViewData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRTipPresenter : Presenter
    {
        [Inject(false)] private WRTipViewData mViewData;

        public override void OnViewLoaded(object[] args)
        {
            // The code expects args[0] to be a Resource and args[1] to be the gain text. This is
            // the order WRPresenter.OpenWRTip hands them to ViewFacade.OpenWRTip.
            Resource res = (Resource)args[0];
            string gainDesc = args[1].ToString();

            mViewData.UpdateResource(res, gainDesc);
        }
    }
}
