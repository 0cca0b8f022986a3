/*
 * Territory of one nation: its area rectangle, the legion that holds it and the capital model it
 * is tied to. It is built by ForDTO, and afterward only the legion can change, through
 * UpdateLegionInfo.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using FF.Common;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;

    public class Homeland
    {
        private Nation mNation;               // 国家
        private Area mArea;                   // 区域区间
        private long mLegionID;               // 联盟ID
        private string mLegionName;           // 联盟名称
        private CapitalModel mCapitalModel;   // 出屯要塞

        private Homeland()
        {
        }

        public static Homeland ForDTO(HomelandDTO dto, CapitalModel capitalModel)
        {
            Homeland home = new Homeland();
            // The DTO gives the nation as a number, which is cast directly to Nation.
            home.mNation = (Nation)dto.nation;
            AreaDTO areaDTO = dto.area;
            // The area is defined by its left-top column and row plus its width and height.
            home.mArea = Area.Create(areaDTO.ltCol, areaDTO.ltRow, areaDTO.width, areaDTO.height);
            // With no legion info, the ID stays 0 and the name stays null. HasLegion reads that as
            // no legion.
            if (dto.legionInfo.IsNotNull())
            {
                home.mLegionID = dto.legionInfo.id;
                home.mLegionName = dto.legionInfo.name;
            }

            home.mCapitalModel = capitalModel;
            return home;
        }

        public Nation Nation
        {
            get { return mNation; }
        }

        public Area Area
        {
            get { return mArea; }
        }

        public long LegionID
        {
            get { return mLegionID; }
        }

        public string LegionName
        {
            get { return mLegionName; }
        }

        public bool HasLegion
        {
            // A legion ID of 0 counts as no legion, so a legion with ID 0 would look the same as
            // none.
            get { return LegionID != 0; }
        }

        public CapitalModel CapitalModel
        {
            get { return mCapitalModel; }
        }

        public void UpdateLegionInfo(long id, string name)
        {
            mLegionID = id;
            mLegionName = name;
        }
    }
}
