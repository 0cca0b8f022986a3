namespace Assets.Src.SG.M.MCommon.Upgrade.View{
    using Assets.Src.Core.Framework;

    /// <summary>
    /// 玩家升级特效: 视图自己播放并定时关闭, 展现者无事可做
    /// </summary>
    class PlayerUpgradeEffectPresenter : Presenter{
    }
}
