namespace Assets.Src.SG.Config
{
    /// <summary>
    /// 服务器响应的结果状态(Response.ResultCode)
    /// </summary>
    public enum ResultState
    {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCEED = 0
    }
}
