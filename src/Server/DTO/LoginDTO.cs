namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 登录返回结构体
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10010100)]  // 登录消息 返回结构体
    public class LoginDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public long playerID;

        /// <summary>
        /// 单服或者跨服 0单服，1跨服
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int scopeType;

        /// <summary>
        /// 版本号
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public string version;

        /// <summary>
        /// 登录成功时返回服务器时间
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public long serverTime;

        /// <summary>
        /// 是否未创建角色，重连时才可用
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(7)]
        public bool uncreated;

        /// <summary>
        /// 跨服支持
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(8)]
        public string scopePFMark;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10010100; } }
        new public static int _DTOID_ { get { return 10010100; } }

    }
}
