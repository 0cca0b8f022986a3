/*
 * View data of the description pop-up: one observable text, empty until set.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.SelfAdaptionDesc.View
{
    /// <summary>
    /// 自适应大小的说明框的数据
    /// </summary>
    class CommonSADescVD : ViewData
    {
        protected override void Init()
        {
            Desc = NewVal(string.Empty);
        }

        public ObsVal<string> Desc { get; private set; }
    }
}
