/*
 * Keeps a list of gift item view data in step with a gift bag. Update starts a coroutine job. The
 * job skips the refresh if the last one ran within 500 game-clock units. Otherwise it fills the
 * list from the bag, showing at most five more gifts than before.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using FF.Worker;
using UnityEngine;
using Convert = System.Convert;

namespace Assets.Src.SG.M.MActivity.View.Gift
{
    internal class ActivityGiftBagViewData : ActivityBasicViewData
    {
        #region Properties
        public ListViewData<ActivityGiftItemViewData> GiftList { get; private set; }
        #endregion

        #region Methods
        protected override void Init()
        {
            base.Init();
            GiftList = NewData<ListViewData<ActivityGiftItemViewData>>();
        }

        /// <summary>
        /// Game time of the last refresh that passed the throttle; it starts at 0.
        /// </summary>
        private long lastUpdateTime;
        public virtual void Update(GiftBag bag)
        {
            DoUpdateGiftList(bag).RunAsJob();
        }

        private IEnumerator<Yieldable> DoUpdateGiftList(GiftBag bag)
        {
            // Throttled calls are dropped rather than queued, so a bag change inside the window is
            // not shown until a later call.
            if (GameClock.GameTime - lastUpdateTime <= 500)
            {
                yield break;
            }
            
            lastUpdateTime = GameClock.GameTime;
            // For example, with 10 rows shown and 30 gifts, limitNum is min(15, 30) = 15.
            var limitNum = Mathf.Min(GiftList.DataList.Count + 5, Convert.ToInt32(bag.Gifts.Count()));
            yield return GiftList.RefreshDataListAsync(bag.Gifts.Limit(limitNum).ToList(), (vd, gift) => {
                vd.Update(gift, bag.CurrValue, bag.Buyed);
            });
        }
        #endregion
    }
}
