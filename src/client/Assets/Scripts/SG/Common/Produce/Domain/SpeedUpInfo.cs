/*
 * Holds the data for one speed-up option: an item ID and level, a display name, a TimeTrigger, a
 * string of shop goods item IDs and a gold cost. It also holds two callbacks, one for speeding up
 * with an item cost and one for speeding up with gold.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Domain;
using System;

namespace Assets.Src.SG.M.MCommon.Produce.Domain
{
    class SpeedUpInfo
    {
        public int ItemID
        {
            get;set;
        }

        public int Level
        {
            get;set;
        }

        public string Name
        {
            get;set;
        }

        public TimeTrigger TimeTrigger
        {
            get;set;
        }

        public string ShopGoodsItemIDs
        {
            get;set;
        }

        public long GoldCost
        {
            get;set;
        }

        /// <summary>
        /// Takes a CostStuffDTO, a bool flag and a completion callback that receives a bool.
        /// </summary>
        public Action<CostStuffDTO, bool, Action<bool>> SpeedUpAction
        {
            get; set;
        }

        public Action<Action<bool>> GoldSpeedUpAction
        {
            get; set;
        }
    }
}
