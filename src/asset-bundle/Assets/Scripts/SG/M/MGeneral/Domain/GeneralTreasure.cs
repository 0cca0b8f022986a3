/*
 * A runtime treasure item holding luck and open counters and a map of its places keyed by item ID.
 * The constructor stores the given map itself, so UpdatePlace changes places the caller also
 * holds. PlaceList returns a fresh list with opened places first, then in ascending ItemID.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    class GeneralTreasure : BasicItem<GeneralTreasureModel>
    {
        IDictionary<int, GeneralTreasurePlace> mPlaceMap;

        public GeneralTreasure(GeneralTreasureModel model, IDictionary<int, GeneralTreasurePlace> placeMap)
            : base(model)
        {
            mPlaceMap = placeMap;
        }

        public override long ID { get { return Model.ItemID; } }

        public int LuckNum { get; set; }
        public int MaxLuckNum { get; set; }
        public int OpenTimes { get; set; }
        public int NeedTimes { get; set; }

        public IList<GeneralTreasurePlace> PlaceList
        {
            get
            {
                return mPlaceMap.Values.Stream().Sort(Comparor).ToList();
            }
        }

        public void UpdatePlace(GeneralTreasurePlaceDTO dto)
        {
            // Updates for IDs not in the map are dropped silently.
            if (mPlaceMap.ContainsKey(dto.itemID))
            {
                mPlaceMap[dto.itemID].Opened = dto.open;
            }
        }

        /// <summary>
        /// Puts opened places before unopened ones; within the same state, ItemID order applies,
        /// e.g. IDs 3 and 7 give 3 - 7 = -4, so 3 comes first.
        /// </summary>
        int Comparor(GeneralTreasurePlace a, GeneralTreasurePlace b)
        {
            if(a.Opened && !b.Opened)
            {
                return -1;
            }
            if(b.Opened && !a.Opened)
            {
                return 1;
            }
            return a.ItemID - b.ItemID;
        }
    }
}
