/*
 * Observable state for one star slot: the lit and grey flags, the icon name for the lit star, and
 * a signal that plays the lighting animation. All four are created in Init, with both flags false
 * and an empty icon name.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.StarList
{
    /// <summary>
    /// 一个星位: 点亮的星或灰星
    /// </summary>
    internal class StarViewData : ViewData
    {
        protected override void Init()
        {
            ShowLightStar = NewVal(false);
            ShowGreyStar = NewVal(false);
            IconName = NewVal(string.Empty);
            ShowTween = NewSignal<ObsVal<bool>>();
        }

        public ObsVal<bool> ShowLightStar { get; private set; }

        public ObsVal<bool> ShowGreyStar { get; private set; }

        /// <summary>
        /// 点亮的星所用的图标, 为空时用面板上原有的图
        /// </summary>
        public ObsVal<string> IconName { get; private set; }

        /// <summary>
        /// 播放点亮动画, 参数是动画开始时要置为true的值(一般是 ShowLightStar)
        /// </summary>
        public ObsSignal<ObsVal<bool>> ShowTween { get; private set; }
    }
}
