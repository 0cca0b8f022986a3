/*
 * Wire message describing a player role: id, name, level, head and pendant codes, gender, power,
 * legion info, office, item id and an online flag, under contract 10010200.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10010200)]
    [global::System.Serializable]
    public class RoleDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long playerID;
        [ProtoExField(2)]
        public string name;
        [ProtoExField(3)]
        public int level;
        /// <summary>
        /// Tags 4 and 5 are not used, so head starts at tag 6.
        /// </summary>
        [ProtoExField(6)]
        public int head;
        [ProtoExField(7)]
        public int gender;
        [ProtoExField(8)]
        public int headPendant;
        [ProtoExField(9)]
        public long power;
        [ProtoExField(10)]
        public LegionInfoDTO legion;
        [ProtoExField(11)]
        public int office;
        [ProtoExField(12)]
        public int itemID;
        [ProtoExField(13)]
        public bool online;
        public RoleDTO()
        {
        }
		/// <summary>
		/// Keep this equal to the number in the contract attribute.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 10010200;}}
		public static int _DTOID_{get{return 10010200;}}
        
    }
}
