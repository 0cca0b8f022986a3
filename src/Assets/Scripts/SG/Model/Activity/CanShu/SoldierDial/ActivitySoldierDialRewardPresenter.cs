/*
 * Rebuilds the soldier-dial reward list each time the view is activated, making one row per dial
 * item from the activity service. Once the rows are built, it chooses the panel height from the
 * row count.
 */
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.Domain.SoldierDial;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MActivity.View.SoldierDial
{
    class ActivitySoldierDialRewardPresenter : Presenter
    {
        [Inject(false)]
        private ActivitySoldierDialRewardViewData mViewData;

        [Inject(false)]
        private ActivityService mActivityService;

        public ActivitySoldierDialRewardPresenter() { }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            UpdateVD();
        }

        private void UpdateVD()
        {
            mViewData.ItemVDList.RefreshDataList(mActivityService.SoldierDial.ItemList,
                (ActivitySoldierDialItemViewData itemVD, SoldierDialItem item) =>
            {
                for (int i = 0; i < itemVD.GridList.Count; i++)
                {
                    // Maps each icon index to a value from 0 to 1 across the configured icon
                    // count. With 5 icons, index 2 gives InverseLerp(0, 4, 2) = 0.5. Out-of-range
                    // indexes clamp to 0 or 1.
                    itemVD.GridList[i].Value = Mathf.InverseLerp(0.0f, (int)Local.Ins["ACTIVITY_SOLDIER_DIAL_ICON_NUM"] - 1, item.GridList[i]);
                }
                // Only the first award is shown. An item with no awards leaves its award cell
                // holding whatever data it had before.
                if (item.AwardList.Count > 0)
                {
                    itemVD.AwardVD.Update(item.AwardList[0]);
                }
            });

            // More than one row uses the multi height; zero or one row uses the normal height.
            if (mViewData.ItemVDList.Count > 1)
            {
                mViewData.Height.Value = (float)Local.Ins["ACTIVITY_SOLDIER_DIAL_REWARD_MULTI_HEIGHT"];
            }
            else
            {
                mViewData.Height.Value = (float)Local.Ins["ACTIVITY_SOLDIER_DIAL_REWARD_NORMAL_HEIGHT"];
            }
        }
    }
}
