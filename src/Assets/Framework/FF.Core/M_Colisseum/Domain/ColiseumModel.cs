/*
 * Serialized, Lua-exposed configuration for the coliseum item: the lowest rank that is still
 * rewarded and the award tiers. The item type is fixed to COLISEUM.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MColiseum.Domain
{
    [Serializable]
    [CustomLuaClass]
    class ColiseumModel : BasicItemModel
    {
        [SerializeField]
        int minRewardRank; //达到最低奖励排名

        [SerializeField]
        ColiseumRankAwardModel[] awardModels;

        public override SGItemType ItemType
        {
            get { return SGItemType.COLISEUM; }
        }

        public int MinRewardRank
        {
            get { return minRewardRank; }
        }

        public IList<ColiseumRankAwardModel> AwardList
        {
            // Returns the serialized array itself as an IList, so callers cannot add or remove
            // entries, but writes to elements change the array.
            get { return awardModels; }
        }
    }
}
