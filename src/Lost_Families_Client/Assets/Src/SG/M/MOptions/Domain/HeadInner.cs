namespace Assets.Src.SG.M.MOptions.Domain
{
    /// <summary>
    /// 头像的内部操作接口, 只给 OptionsService 更新开启状态
    /// </summary>
    internal interface HeadInner
    {
        void UpdateState(bool opened);
    }
}
