/*
 * Presenter for the description pop-up; it adds nothing to the base Presenter.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.Desc
{
    class CommonDescPresenter : Presenter
    {
        public CommonDescPresenter() : base()
        {
        }
    }
}
