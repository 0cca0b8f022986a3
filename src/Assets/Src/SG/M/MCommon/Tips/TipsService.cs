/*
 * Opens the item tips popup for an item ID and count through the injected view facade. The
 * constructor stores the newest instance in a static field, which callers reach through Ins.
 * Startup and shutdown do no work.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MCommon.Tips
{
    /// <summary>
    /// 物品提示服务: 点击物品时弹出物品提示框(COMMON_TIPS)
    /// </summary>
    class TipsService : BasicService
    {
        [Inject(false)]
        private SGViewFacade mViewFacade;

        private static TipsService ins;

        public TipsService()
        {
            ins = this;
        }

        public static TipsService Ins
        {
            get { return ins; }
        }

        /// <summary>
        /// 弹出物品提示
        /// </summary>
        /// <param name="itemID">物品ID</param>
        /// <param name="num">数量</param>
        public void ShowTips(int itemID, long num)
        {
            // IDs of zero or below return here, so no popup opens for them.
            if (itemID <= 0)
            {
                return;
            }
            mViewFacade.OpenCommonTips(itemID, num);
        }

        protected override IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        protected override void Stop()
        {
        }
    }
}
