/*
 * Place as shown in a text report, filled once from a TextPlaceDTO and an ItemModel and then read
 * through getters only. It keeps ownership (player, legion, occupant name), the city boom and its
 * maximum, resource output figures and the place type. Report classes test that type through
 * IsCapital to decide CanAttack.
 */
using System;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCommon.Report.Domain {
	class TextPlace : Place {
        long mID;
        int mItemID;
        long mLevel;
        long mPlayerID;

        long mCityBoom;
        long mCityMaxBoom;
        PlaceType mType;
        long mLegionID;
        string mLegionName = string.Empty;
        string mOccupantName = string.Empty;

        int outputResItemID;
        long outputedNum;
        long outputSpeed;
        ItemModel mModel;

        
        /// <summary>
        /// The display name is the DTO name unless it is blank, in which case the model's name is
        /// used.
        /// </summary>
        public TextPlace(TextPlaceDTO dto, ItemModel model) : base(dto.location.ToPos(),
                                               (!dto.name.IsBlank())?dto.name:model.Name) {
            mID = dto.id;
            mItemID = dto.itemID;
            mLevel = dto.level;
            mPlayerID = dto.playerID;
            mCityBoom = dto.boom;
            mCityMaxBoom = dto.maxBoom;
            // The place type is converted from the DTO's placeType by ToEnum, and IsCity, IsMine
            // and IsCapital compare against it.
            mType = dto.placeType.ToEnum<PlaceType>();
            // Without legion info, the ID stays 0 and the name stays empty, so HasLegion reports
            // false.
            if(dto.legionInfo.IsNotNull()) {
                mLegionID = dto.legionInfo.id;
                mLegionName = dto.legionInfo.name;
            }
            mOccupantName = dto.occupantName;

            outputResItemID = dto.resourceItemID;
            outputedNum = dto.output;
            outputSpeed = dto.outputSpeed;

            mModel = model;
        }

        public long ID {get{return mID;}}
        public int ItemID {get{return mItemID;}}
        public long Level {get{return mLevel;}}
        public long PlayerID {get{return mPlayerID;}}
        public long CityBoom {get{return mCityBoom;}}
        public long CityMaxBoom {get{return mCityMaxBoom;}}
        public ItemModel Model {get{return mModel;}}
        public long LegionID{get{return mLegionID;}}
        /// <summary>
        /// Only a positive legion ID counts as having a legion.
        /// </summary>
        public bool HasLegion {get{return LegionID > 0;}}
        public string LegionName{get{return mLegionName;}}
        public string OccupantName{get{return mOccupantName;}} //占领玩家的名字
        public override PlaceType Type{get{return mType;}}

        public bool IsCity() {
            return Type == PlaceType.CITY;
        }

        public bool IsMine() {
            return Type == PlaceType.MINE;
        }

        public bool IsCapital() {
            return Type == PlaceType.CAPITAL;
        }

        public int OutputResItemID{get{return outputResItemID;}}
        public long OutputedNum{get{return outputedNum;}}
        public long OutputSpeed {
            get{
                return outputSpeed;
            }
        }
	}

}
