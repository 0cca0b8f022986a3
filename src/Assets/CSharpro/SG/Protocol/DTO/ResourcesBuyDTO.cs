/*
 * Wire message with the buy counters for one resource type, namely times bought, maximum times and
 * a multiple, under contract 11010300.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11010300)]
    [global::System.Serializable]
    public class ResourcesBuyDTO : Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int resType;
        [ProtoExField(2)]
        public int buyTimes;
        [ProtoExField(3)]
        public int buyMaxTimes;
        /// <summary>
        /// Tag 4 is not used, so multiple carries tag 5.
        /// </summary>
        [ProtoExField(5)]
        public int multiple;
        public ResourcesBuyDTO()
        {
        }
        int Assets.Src.SG.System.DTO.DTOID { get { return 11010300; } }
        public static int _DTOID_ { get { return 11010300; } }

    }
}
