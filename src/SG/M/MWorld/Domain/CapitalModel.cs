/*
 * Serialized static data for a capital: display strings, image name and scale, map column and row,
 * nation and rank type. Enum-valued fields are stored as strings. Mark, RankType and Nation
 * convert them with ToEnum on every read rather than once at load, so each string must name a
 * member of its enum.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using FF.Common;
    using UnityEngine;
    using Assets.Src.SG.Server.Enum;

    [global::System.Serializable]
    public class CapitalModel : PlaceModel
    {
        [SerializeField] private string mark;
        [SerializeField] private string imageName;     
        [SerializeField] private string holderIconName;
        [SerializeField] private string holderName;
        [SerializeField] private string holderLegionName;
        [SerializeField] private string holdEffDesc;
        [SerializeField] private string rankType;
        [SerializeField] private int col;
        [SerializeField] private int row;
        [SerializeField] private string nation;
        [SerializeField] private string nationNameC;
        [SerializeField] private string nationName;
        [SerializeField] private string mineEffDesc;
        /// <summary>
        /// Starts at 1, so an instance whose data leaves scale unset is drawn at normal size. It is
        /// exposed as ImageScale.
        /// </summary>
        [SerializeField] private float scale = 1f;
        
        public CapitalMark Mark
        {
            get { return mark.ToEnum<CapitalMark>(); }
        }

        public string ImageName
        {
            get { return imageName; }
        }

        public string HolderIconName
        {
            get { return holderIconName; }
        }

        public string HolderName
        {
            get { return holderName; }
        }

        public string HolderLegionName
        {
            get { return holderLegionName; }
        }

        public string HoldEffDesc
        {
            get { return holdEffDesc; }
        }

        public SGRankType RankType
        {
            get { return rankType.ToEnum<SGRankType>(); }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.CAPITAL; }
        }

        public Pos Pos
        {
            // Builds a new Pos from col and row on every read, column first. For example, col 12
            // and row 7 give Pos.Create(12, 7).
            get { return Pos.Create(col, row); }
        }

        public Nation Nation
        {
            get { return nation.ToEnum<Nation>(); }
        }

        public string MineEffDesc
        {
            get { return mineEffDesc; }
        }

        public string NationNameC
        {
            get { return nationNameC; }
        }

        public string NationName
        {
            get { return nationName; }
        }
        
        public float ImageScale
        {
            get { return scale; }
        }
    }
}
