/*
 * Wire message for a relocation, holding the old column and row plus the new place, under contract
 * 10070600.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10070600)]
    [global::System.Serializable]
    public class RelocateDTO:Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// The tags start at 3, so tags 1 and 2 are not used by this class.
        /// </summary>
        [ProtoExField(3)]
        public int oldCol;
        [ProtoExField(4)]
        public int oldRow;
        [ProtoExField(5)]
        public PlaceDTO relocatePlace;
        public RelocateDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10070600;}}
		public static int _DTOID_{get{return 10070600;}}
        
    }
}
