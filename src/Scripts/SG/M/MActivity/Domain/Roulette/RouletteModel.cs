/*
 * Config for a roulette item with no serialized fields of its own. It names the two resource types
 * that hold the free turns (ROULETTE_FREE_TIMES) and the other turns (ROULETTE_TIMES), both fixed
 * constants, and it reports ItemType ROULETTE.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Roulette
{
    internal class RouletteModel:BasicItemModel
    {
        public RouletteModel()
        {

        }

        public ResourcesType FreeResType
        {
            get
            {
                return ResourcesType.ROULETTE_FREE_TIMES;
            }
        }

        public ResourcesType ResType
        {
            get
            {
                return ResourcesType.ROULETTE_TIMES;
            }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.ROULETTE; }
        }
    }
}
