/*
 * Handles the two actions of the legion introduction popup, checking legion membership before
 * each. Claiming the join reward needs a legion, and opening the create or join screen needs none.
 * When the check fails, a floating tip is shown and the view stays open.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon;
    using FF.IOC.Injection;
    using global::System;
    #endregion

    class LegionIntroductionPresenter : Presenter
    {
        [Inject(false)]
        LegionService mLS;
        [Inject(false)]
        FloatService mFS;

        //领取入团福利
        public void GainAward()
        {
            if (mLS.HasLegion)
            {
                mLS.ReceiveJoinAward();
                CloseView();
            }
            else
            {
                mFS.Float("LEGION_LEGIONINTRODUCTIONVIEW_CAN_NOT_GAIN_INFO".GetLan());
            }
        }

        /// <summary>
        /// index is passed straight through; the view uses 0 for join and 1 for create.
        /// </summary>
        public void OpenCreateLegion(int index)
        {
            if (mLS.HasLegion)
            {
                mFS.Float("LEGION_LEGIONINTRODUCTIONVIEW_JOINED_INFO".GetLan());
            }
            else
            {
                //军团列表
                ViewFacade.OpenLegionCreate(index);
                CloseView();
            }

        }

    }
}
