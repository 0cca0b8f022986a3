namespace Assets.Src.SG.System
{
    /// <summary>
    /// 与服务端往来的数据对象, 以DTOID区分协议类型
    /// </summary>
    public interface DTO
    {
        int DTOID { get; }
    }
}
