/*
 * A player city on the world map, built only through ForDTO from a server PlaceDTO and its static
 * CityModel. ForDTO copies identity, level, owner, prosperity and the protection flag. It keeps
 * the local player's ID so IsMyself can be answered, and it records a destroyer when the DTO has
 * one, which marks the city as a ruin. After creation, only Protecting and the inherited Going can
 * change.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using FF.Common;
    using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
    using Assets.Src.SG.Server.DTO;

    public class CityPlace : Place
    {
        private int mItemID;             // 物品模型ID
        private long mID;                // 唯一ID
        private int mLevel;              // 等级
        private long mPlayerID;          // 玩家ID
        /// <summary>
        /// ID of the local player, passed into ForDTO. IsMyself compares it with mPlayerID.
        /// </summary>
        private long mSelfPlayerID;
        private long mCityBoom;          // 城市繁荣度
        private long mCityMaxBoom;       // 城市最大繁荣度
        private CityModel mModel;        // 城市静态数据
        private bool mProtecting;        // 是否正在保护期
        private BasicPlayer mDestroyer;  // 被捣毁的玩家

        private CityPlace(Pos position, string name)
            : base(position, name)
        {
        }

        public static CityPlace ForDTO(PlaceDTO dto, CityModel model, long selfPlayerID)
        {
            // Unlike the capital and mine factories, this one takes the name from the DTO, not
            // from the model.
            CityPlace place = new CityPlace(dto.GetPos(), dto.name);
            place.mItemID = dto.itemID;
            place.mID = dto.id;
            place.mLevel = dto.level;
            place.mPlayerID = dto.playerID;
            place.mSelfPlayerID = selfPlayerID;
            place.mCityBoom = dto.cityBoom;
            place.mCityMaxBoom = dto.cityMaxBoom;
            place.mModel = model;
            place.mProtecting = dto.cityProtected;
            // Without a destroyer the field stays null, so IsRuin is false and Destroyer returns
            // null.
            if (dto.cityDestroyer.IsNotNull())
            {
                BasicPlayer player = new BasicPlayer();
                player.Update(dto.cityDestroyer);
                place.mDestroyer = player;
            }
            return place;
        }

        public int ItemID
        {
            get { return mItemID; }
        }

        public long ID
        {
            get { return mID; }
        }

        public int Level
        {
            get { return mLevel; }
        }

        public long PlayerID
        {
            get { return mPlayerID; }
        }

        public long CityBoom
        {
            get { return mCityBoom; }
        }

        public long CityMaxBoom
        {
            get { return mCityMaxBoom; }
        }

        public CityModel Model
        {
            get { return mModel; }
        }

        public override PlaceType Type
        {
            get { return PlaceType.CITY; }
        }

        public bool IsMyself
        {
            // True only when the city's owner ID equals the local player ID given to ForDTO.
            get { return  mSelfPlayerID == mPlayerID;}
        }

        public bool Protecting
        {
            get { return mProtecting; }
            set { mProtecting = value; }
        }

        public bool IsRuin
        {
            get { return mDestroyer.IsNotNull(); }
        }

        public BasicPlayer Destroyer
        {
            get { return mDestroyer; }
        }
    }
}
