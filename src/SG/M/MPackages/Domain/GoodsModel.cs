/*
 * Serializable data for one goods item, also exposed to Lua through SLua: private fields filled by
 * serialization, with read-only properties over them. The string fields for space type, goods type
 * and quality are turned into enums on each read, and the item type is fixed as goods.
 */
using System;
using UnityEngine;

using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Produce.Domain;

namespace Assets.Src.SG.M.MPackages.Domain {
	[Serializable]
	[SLua.CustomLuaClass]
	public class GoodsModel : BasicItemModel, ProductItem, ItemCore {
		/// <summary>
		/// No member here writes these fields, so their values come only from deserialized data;
		/// the field names therefore have to match the keys of that data.
		/// </summary>
		[SerializeField]
		private string goodsSpaceType;
		[SerializeField]
		private bool usable;
		[SerializeField]
		private bool showed;
		[SerializeField]
		private string composeAlias;
		[SerializeField]
		private int composeNeedNum;
		/// <summary>
		/// Stored as int but returned by ExtraNum as long.
		/// </summary>
		[SerializeField]
		private int extraNum;
		[SerializeField]
		private int equipChipConversion;
		[SerializeField]
		private string extraDesc;
		[SerializeField]
		private string usedDesc;
		[SerializeField]
		private string detailDesc;
		[SerializeField]
		private string goodsType;
		[SerializeField]
		private string quality;
		[SerializeField]
		private bool producible;
		[SerializeField]
		private int height;
		[SerializeField]
		private long produceTime;
		[SerializeField]
		private int maxProduceNum;

        public override Server.Enum.SGItemType ItemType { get { return Server.Enum.SGItemType.GOODS; } }

        /// <summary>
        /// ProduceTime and MaxOutput are virtual, so subclasses can replace the produceTime and
        /// maxProduceNum values they return.
        /// </summary>
        public virtual long ProduceTime
        {
            get
            {
                return produceTime;
            }
        }

        public virtual int MaxOutput
        {
            get
            {
                return maxProduceNum;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
        }

        public int EquipChipConversion
        {
            get { return equipChipConversion; }
        }

        public GoodsSpaceType SpaceType
        {
            // Parsed with ToEnum on every access rather than cached, so a goodsSpaceType value
            // that does not match GoodsSpaceType behaves however ToEnum handles it.
            get { return goodsSpaceType.ToEnum<GoodsSpaceType>(); }
        }

        public Server.Enum.GoodsType GoodsType
        {
            get { return goodsType.ToEnum<Server.Enum.GoodsType>(); }
        }

        public Server.Enum.Quality Quality
        {
            get { return quality.ToEnum<Server.Enum.Quality>(); }
        }

        public bool Usable
        {
            get { return usable; }
        }

        public bool Showed
        {
            get { return showed; }
        }

        public string ComposeAlias
        {
            get { return composeAlias; }
        }

        public int ComposeNeedNum
        {
            get { return composeNeedNum; }
        }

        public string ExtraDesc
        {
            get { return extraDesc; }
        }

        public string DetailDesc
        {
            get { return detailDesc; }
        }

        public string UsedDesc
        {
            get { return usedDesc; }
        }

        public long ExtraNum
        {
            get { return extraNum; }
        }

        public bool Producible
        {
            get { return producible; }
        }

    }
}
