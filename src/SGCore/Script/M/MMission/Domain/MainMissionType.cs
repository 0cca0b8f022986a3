/*
 * In declaration order, BUILD, ROLE and RESOURCES take the values 0, 1 and 2.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 主线任务的分类（配置中按名字填写；主线任务按此顺序排列）
    /// </summary>
    internal enum MainMissionType
    {
        BUILD,
        ROLE,
        RESOURCES,
    }
}
