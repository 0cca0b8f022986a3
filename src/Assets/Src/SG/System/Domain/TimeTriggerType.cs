/*
 * Enumerates the kinds of timed triggers; declaration order fixes each member's int value,
 * starting at 0 for BUILDING_QUEUE.
 */
namespace Assets.Src.SG.System.Domain
{
    /// <summary>
    /// 计时触发的种类
    /// </summary>
    public enum TimeTriggerType
    {
        BUILDING_QUEUE,
        AUTO_BUILD,
        PRODUCE,
        PRODUCTION,
        SOLDIER_TRAIN,
        ESCORT,
        ESCORT_GAIN,
        GAIN_CD,
        ONLINE_AWARD,
        POWER_AWARD,
        STAGED_ACTIVITY,
        ACTIVITY_SWITCH,
        COLISEUM_CHALLENGE_CD,
        WORLD_QUEST_TASK_CD
    }
}
