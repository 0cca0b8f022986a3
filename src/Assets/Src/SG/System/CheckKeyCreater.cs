namespace Assets.Src.SG.System
{
    /// <summary>
    /// 请求校验码生成器: 发送前为每个请求生成校验码
    /// </summary>
    public interface CheckKeyCreater
    {
        string Create(Request request);
    }
}
