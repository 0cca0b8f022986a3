/*
 * Fills the gift list from missions instead of a gift bag, using a caller-supplied function for
 * each row. Update starts a refresh job only if there is none, the last one has finished, or the
 * mission count changed. A running job is cancelled first.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MMission.Domain;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.View.Gift
{
    internal class ActivityMissionGiftBagViewData : ActivityGiftBagViewData
    {
        #region Fields
        private Job mUpdateJob;
        private int lastUpdateTotalCount;
        #endregion

        #region Methods
        public void Update(IList<Mission> missionList, Action<ActivityGiftItemViewData, Mission> updateFunc)
        {
            // While a job runs with an unchanged count, calls are ignored; a content change with
            // the same count waits for the job to end and for another call.
            if (mUpdateJob.IsNull() || mUpdateJob.Finished || lastUpdateTotalCount != missionList.Count)
            {
                lastUpdateTotalCount = missionList.Count;
                if (mUpdateJob.IsNotNull())
                {
                    mUpdateJob.Cancel();
                    mUpdateJob = null;
                }
                mUpdateJob = DoUpdateMissionList(missionList, updateFunc).RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoUpdateMissionList(IList<Mission> missionList, Action<ActivityGiftItemViewData, Mission> updateFunc)
        {
            // As in the base class, each refresh adds at most five rows: 4 shown and 20 missions
            // gives min(9, 20) = 9.
            var limitNum = Mathf.Min(GiftList.DataList.Count + 5, missionList.Count);
            yield return GiftList.RefreshDataListAsync(missionList.Stream().Limit(limitNum).ToList(), (vd, mission) => {
                updateFunc(vd, mission);
            });
        }
        #endregion
    }
}
