/*
 * Holds the demand results and awards of one game action and answers questions about them. A
 * filter narrows the demand results to a current view, which is always rebuilt from the full list.
 * Satisfied, MaxValue, SetTimes and every lookup work on that view only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.System.Domain
{
    using Assets.Src.Core.Framework.Domain;

    /// <summary>
    /// 游戏里的动作操作
    /// </summary>
    class ActionResult
    {
        private LocalAction mAction;

        /// <summary>
        /// The full list given to the constructor, kept so filters can always be rebuilt from it;
        /// it is the caller's list instance, not a copy.
        /// </summary>
        private IList<DemandResult> mAllDemandResults;

        /// <summary>
        /// Current filtered view; it starts as the same list as mAllDemandResults.
        /// </summary>
        private IList<DemandResult> mCurrDemandResults;

        private IList<Award> mAwards;

        public ActionResult(LocalAction action, IList<DemandResult> demandResults, IList<Award> awards)
        {
            mAction = action;
            mCurrDemandResults = mAllDemandResults = demandResults;
            mAwards = awards;
        }

        public LocalAction Action { get { return mAction; } }

        public IList<DemandResult> DemandResults { get { return mCurrDemandResults; } }

        public IList<Award> Awards { get { return mAwards; } }

        public long MaxValue
        {
            get
            {
                // Takes the smallest MaxValue, so the most limiting demand decides; an empty view
                // yields long.MaxValue.
                long max = long.MaxValue;
                foreach (var item in mCurrDemandResults)
                {
                    max = Math.Min(max, item.MaxValue);
                }

                return max;
            }
        }

        /// <summary>
        /// 是否所有的都满足
        /// </summary>
        public bool Satisfied
        {
            get
            {
                // An empty view counts as satisfied.
                foreach (var result in mCurrDemandResults)
                {
                    if (!result.Satisfied) return false;
                }

                return true;
            }
        }

        public void SetTimes(int times = 1)
        {
            // Only demands in the current view get the new times; filtered-out ones keep their
            // earlier value even after ClearFilter.
            foreach (var r in mCurrDemandResults)
            {
                r.SetTimes(times);
            }
        }

        public void FilterIn(params SGDemandType[] demandTypes)
        {
            // Filters replace each other rather than stack. With demands of types A, B and C,
            // FilterIn(A, B) followed by FilterNotIn(A) leaves B and C, not just B.
            if (demandTypes.IsNotBlank())
            {
                mCurrDemandResults = mAllDemandResults.MapToList(
                    d => d,
                    d => Array.IndexOf(demandTypes, d.DemandType) != -1);
            }
            else
            {
                // With no types given nothing passes, so the view becomes empty; FilterNotIn with
                // no types clears the filter instead.
                mCurrDemandResults = new List<DemandResult>(0);
            }
        }

        public void FilterNotIn(params SGDemandType[] demandTypes)
        {
            if (demandTypes.IsNotBlank())
            {
                mCurrDemandResults = mAllDemandResults.MapToList(
                    d => d,
                    d => Array.IndexOf(demandTypes, d.DemandType) == -1);
            }
            else
            {
                ClearFilter();
            }
        }

        public void ClearFilter()
        {
            mCurrDemandResults = mAllDemandResults;
        }

        public DemandResult GetDemandResult(SGDemandType type)
        {
            return DemandResults.Search(dr => dr.DemandType == type);
        }

        public IList<DemandResult> GetCostDemandResults()
        {
            return GetDemandResults(SGDemandType.COST_DEMAND_GE);
        }

        public DemandResult GetFirstCostDemandResult()
        {
            return GetDemandResults(SGDemandType.COST_DEMAND_GE)
                .Stream()
                .GetFirst()
                .Value
                ;
        }

        public DemandResult GetGoodsCostDemandResult(GoodsType type)
        {
            return GetDemandResults(SGDemandType.COST_DEMAND_GE)
                .Stream()
                .Filter(i => i.Model.ItemType == SGItemType.GOODS)
                .Filter(i => ((GoodsModel)i.Model).GoodsType == type)
                .GetFirst()
                .Value
                ;
        }

        public DemandResult GetResCostDemandResult(ResourcesType type)
        {
            return GetDemandResults(SGDemandType.COST_DEMAND_GE)
                .Stream()
                .Filter(i => i.Model.ItemType == SGItemType.RESOURCES)
                .Filter(i => ((ResourcesModel)i.Model).Type == type)
                .GetFirst()
                .Value
                ;
        }

        public IList<DemandResult> GetDemandResults(SGDemandType demandType)
        {
            // Works on the current view, so a filter set earlier also limits this method and the
            // cost lookups built on it.
            return DemandResults.MapToList(
                    d => d,
                    d => d.DemandType == demandType
                    );
        }

        public override string ToString()
        {
            string r = string.Empty;
            r += "{ Action: " + Action.GetName() + ", Satisfied: " + Satisfied + ", DemandResults: [";
            r += mCurrDemandResults.ToString(", ");
            r += "]}";
            return r;
        }
    }

} //* namespace Assets.Src.SG.System.Domain
