/*
 * Holds one dial result: the winning grids and the awards. Update shifts each grid ID down by
 * SOLDIER_DIAL_GRID's int value plus one; if that value were 100, grid 103 would become 2. Both
 * lists stay null until Update runs, and awardList is kept as given.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.Common.Stream;

namespace Assets.Src.SG.M.MActivity.Domain.SoldierDial
{
    internal class SoldierDialItem
    {
        public SoldierDialItem()
        {

        }

        public void Update(IList<int> gridList, IList<Award> awardList)
        {
            GridList = gridList.Stream().Map(i => i - SGItemType.SOLDIER_DIAL_GRID.ToInt() - 1).ToList(); ;
            AwardList = awardList;
        }

        /// <summary>
        /// 中奖id转换成内部id
        /// </summary>
        public IList<int> GridList { get; private set; }

        public IList<Award> AwardList { get; private set; }
    }
}
