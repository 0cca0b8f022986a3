/*
 * Asset bundle paths and prefab names for loading battles. Avatar and Effect are format templates
 * whose {0} receives the avatar or effect name.
 */
namespace Assets.Src.SG.M.MBattle.View
{
    /// <summary>
    /// 战斗资源的AB包名与预制体名
    /// </summary>
    internal static class BattleConst
    {
        public static class Path
        {
            /// <summary>战场（BattlePanel）所在的AB包</summary>
            public const string Battlefield = "battle/prefab/battlepanel";

            /// <summary>战斗单位的AB包，{0}为AvatarName</summary>
            public const string Avatar = "battle/prefab/battler/{0}";

            /// <summary>战斗特效的AB包，{0}为特效名</summary>
            public const string Effect = "battle/prefab/effect/{0}";
        }

        public static class PreFab
        {
            public const string Battlefield = "BattlePanel";
        }
    }
}
