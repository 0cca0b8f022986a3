/*
 * Presenter of the description pop-up; it only writes the given text into the view data.
 */
using Assets.Src.Core.Framework;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.SelfAdaptionDesc.View
{
    /// <summary>
    /// 自适应大小的说明框: 参数为 (string 说明)
    /// </summary>
    class CommonSADescPresenter : Presenter
    {
        [Inject(false)]
        private CommonSADescVD mViewData;

        public void UpdateDesc(string desc)
        {
            mViewData.Desc.Value = desc;
        }
    }
}
