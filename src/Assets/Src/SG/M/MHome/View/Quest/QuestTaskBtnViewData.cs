/*
 * Observable state for the quest-task button, holding its remaining-time text, visibility and task
 * type, which start as empty, hidden and QuestType.IDLE.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Common;
using Assets.Src.Core.Common;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MHome.View.Quest
{
    class QuestTaskBtnViewData : ViewData
    {
        public QuestTaskBtnViewData()
        {
        }
        protected override void Init()
        {
            TimeText = NewVal(string.Empty);
            IsShowBtn = NewVal(false);
            TaskType = NewVal(QuestType.IDLE);
        }

        public ObsVal<string> TimeText { get; private set; }
        public ObsVal<bool> IsShowBtn { get; private set; }
        public ObsVal<QuestType> TaskType { get; private set; }
        /// <summary>
        /// Copies the task's remaining time, formatted with the d, h, m and s unit labels, together
        /// with its type. IsShowBtn is left unchanged, and a null task throws.
        /// </summary>
        public void UpdateQuestTask(QuestTask task)
        {
            TimeText.Value = task.TimeTrigger.CurrRemain.FormatTimeSpan(false,"d","h","m","s");
            TaskType.Value = task.TaskType;
        }
    }
}
