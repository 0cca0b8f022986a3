/*
 * A serializable item model, exposed to Lua, for treasure box configuration. Its string fields are
 * converted on every read: type names through ToEnum, and cost amounts by running their formula
 * strings through LuaUtils.RunFxGetInt. Nothing is cached.
 */
using System;
using UnityEngine;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTreasure.Domain {
    [Serializable]
    [SLua.CustomLuaClass]
    class TreasureBoxModel : BasicItemModel {

        [SerializeField] private string boxType;

        [SerializeField] private string costTimeResType;

        [SerializeField] private string buyCostResType;

        [SerializeField] private string buyCostResNumFx;

        [SerializeField] private string buyMoreTimeCostResNumFx;

        [SerializeField] private string costGoodsAlias;

        [SerializeField] private int costGoodsNum;

        [SerializeField] private string sysName;

        public TreasureBoxType BoxType {
            get {
                return boxType.ToEnum<TreasureBoxType>();
            }
        }

        public ResourcesType CostTimeResType {
            get {
                return costTimeResType.ToEnum<ResourcesType>();
            }
        }

        /// <summary>
        /// A blank costTimeResType means there is no time-cost resource, so check this before
        /// reading CostTimeResType.
        /// </summary>
        public bool HasCostTimeResType {
            get {
                return costTimeResType.IsStrNotBlank();
            }
        }

        public ResourcesType BuyCostResType {
            get {
                return buyCostResType.ToEnum<ResourcesType>();
            }
        }

        /// <summary>
        /// The formula is evaluated on each read with a null argument, so repeated reads re-run it.
        /// </summary>
        public int BuyCostResNum {
            get {
                return LuaUtils.RunFxGetInt(buyCostResNumFx, null, true);
            }
        }

        public int BuyMoreTimeCostResNum {
            get {
                return LuaUtils.RunFxGetInt(buyMoreTimeCostResNumFx, null, true);
            }
        }

        public string CostGoodsAlias {
            get {
                return costGoodsAlias;
            }
        }

        public int CostGoodsNum {
            get {
                return costGoodsNum;
            }
        }

        /// <summary>
        /// This is an exact, case-sensitive comparison with "treasure".
        /// </summary>
        public bool IsTreasureSys {
            get {
                return sysName == "treasure";
            }
        }

        public override SGItemType ItemType {
            get {
                return SGItemType.TREASURE_BOX;
            }
        }
    }
}
