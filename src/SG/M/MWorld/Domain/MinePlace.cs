/*
 * A mine on the world map, built by ForDTO from a PlaceDTO, its MineModel and the stream of
 * homelands it belongs to. Image data comes from the model, while level and total output come from
 * the DTO. The effect text joins the capital descriptions of the homelands. Collecting and the
 * inherited Going are the only values that change after creation.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using global::System;
    using FF.Common;
    using FF.Common.Stream;
    using Assets.Src.SG.Server.DTO;

    public class MinePlace : Place
    {
        private int mItemID;                      // 物品模型ID
        private long mID;                         // 唯一ID
        private int mLevel;                       // 等级
        private long mTotalOutput;
        private MineModel mModel;
        private Stream<Homeland> mHomelands;
        /// <summary>
        /// ForDTO does not set this field, so it starts false and changes only through the
        /// Collecting property.
        /// </summary>
        private bool mCollecting;                 // 正在被采集

        private MinePlace(Pos position, string name)
            : base(position, name)
        {
        }

        public static MinePlace ForDTO(PlaceDTO dto, MineModel model, Stream<Homeland> homelands)
        {
            // The name comes from the model, not from the DTO.
            MinePlace place = new MinePlace(dto.GetPos(), model.Name);
            place.mItemID = dto.itemID;
            place.mID = dto.id;
            place.mLevel = dto.level;
            place.mModel = model;
            place.mTotalOutput = dto.totalOutput;
            place.mHomelands = homelands;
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

        public string ImageName
        {
            get { return mModel.ImageName; }
        }

        public float ImageScale
        {
            get { return mModel.ImageScale; }
        }

        public long TotalOutput
        {
            get { return mTotalOutput; }
        }

        public MineModel Model
        {
            get { return mModel; }
        }

        public override PlaceType Type
        {
            get { return PlaceType.MINE; }
        }

        public Stream<Homeland> Homelands
        {
            get { return mHomelands; }
        }

        public string EffDesc
        {
            get
            {
                // Joins each homeland's CapitalModel.MineEffDesc with no separator, starting from
                // an empty string. For example, descriptions "A" and "B" give "AB", and no
                // homelands give an empty string. Every homeland needs a CapitalModel.
                return mHomelands.Map(i => i.CapitalModel.MineEffDesc).Reduce(string.Empty, (s1, s2) => s1 + s2);
            }
        }

        public bool Collecting
        {
            get { return mCollecting; }
            set { mCollecting = value; }
        }
    }
}
