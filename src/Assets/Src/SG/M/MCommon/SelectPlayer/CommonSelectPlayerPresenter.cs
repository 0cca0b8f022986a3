/*
 * Concrete picker presenter that only supplies the injected view data, so it lists just the legion
 * members of tab 0.
 */
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.SelectPlayer
{
    /// <summary>
    /// 只列军团成员的选人框
    /// </summary>
    class CommonSelectPlayerPresenter : BasicSelectPlayerPresenter
    {
        [Inject(false)]
        private CommonSelectPlayerViewData mViewData;

        protected override CommonSelectPlayerViewData ViewData
        {
            get { return mViewData; }
        }
    }
}
