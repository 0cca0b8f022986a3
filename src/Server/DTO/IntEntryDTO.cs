namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// key 为 int
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10000808)]  // Int 键值对集合
    public class IntEntryDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// key
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int key;

        /// <summary>
        /// intValue
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int intValue;

        /// <summary>
        /// floatValue
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public float floatValue;

        /// <summary>
        /// doubleValue
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public double doubleValue;

        /// <summary>
        /// longValue
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(5)]
        public long longValue;

        /// <summary>
        /// stringValue
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public string stringValue;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10000808; } }
        new public static int _DTOID_ { get { return 10000808; } }

    }
}
