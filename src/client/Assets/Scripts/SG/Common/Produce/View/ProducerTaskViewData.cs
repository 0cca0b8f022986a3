/*
 * View data for one production queue entry, filled from a ProduceTask by UpdateTask. Init seeds
 * the values with empty or zero defaults and a localized free-clear text that stays hidden behind
 * ShowFreeDesc. UpdateTask copies the task, its ID and state and its icon. It then chooses between
 * a remaining-time text and a waiting text by production state, and last feeds the schedule and
 * time text to the progress bar.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MProduction.Domain;
using FF.Event.Observable;
using SLua;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class ProducerTaskViewData : ViewData
    {
        public ObsVal<long> TaskID
        {
            get;
            private set;
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }

        public ObsVal<bool> InProduction
        {
            get;
            private set;
        }

        public ObsVal<string> TimeDesc
        {
            get;
            private set;
        }

        public ObsVal<float> TimeValue
        {
            get;
            private set;
        }

        public ObsVal<string> WaitingDesc
        {
            get;
            private set;
        }

        public ProgressBarViewData ProBarViewData
        {
            get;
            private set;
        }

        public ObsVal<ProduceTask> Task
        {
            get;
            private set;
        }

        public ItemGridViewData IconViewData
        {
            get;
            private set;
        }

        public ObsVal<string> IconName
        {
            get;
            private set;
        }

        public ObsVal<string> FreeDesc
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowFreeDesc
        {
            get;
            private set;
        }



        protected override void Init()
        {
            this.TaskID = NewVal(0L);
            this.Name = NewVal(string.Empty);
            this.InProduction = NewVal(false);
            this.TimeDesc = NewVal(string.Empty);
            this.TimeValue = NewVal(0f);
            this.WaitingDesc = NewVal(string.Empty);
            this.ProBarViewData = NewData<ProgressBarViewData>();
            this.Task = NewVal<ProduceTask>(null);
            this.IconViewData = NewData<ItemGridViewData>();
            this.IconName = NewVal(string.Empty);
            // The text is looked up once at Init. ShowFreeDesc starts false, and UpdateTask
            // changes neither value.
            this.FreeDesc = NewVal(CommonExtensions.GetLan("COMMON_VIP_CLEAR_CD_DESC"));
            this.ShowFreeDesc = NewVal(false);
        }

        /// <summary>
        /// task must be non-null, and so must its FirstProduct, because both are dereferenced
        /// without checks.
        /// </summary>
        public void UpdateTask(ProduceTask task)
        {
            this.Task.Value = task;
            this.TaskID.Value = task.ID;
            this.InProduction.Value = task.InProduction;
            // The icon name is the first product's item ID as a decimal string; for example, ID
            // 1001 becomes "1001".
            this.IconName.Value = task.FirstProduct.ItemID.ToString();

            // Exactly one of TimeDesc and WaitingDesc gets new text and the other is cleared. For
            // a running task the remaining time is formatted as a time span; a queued task gets
            // the localized waiting text.
            if (task.InProduction)
            {
                this.WaitingDesc.Value = string.Empty;
                this.TimeDesc.Value = task.CurrRemain.FormatTimeSpan();
            }
            else
            {
                this.TimeDesc.Value = string.Empty;
                this.WaitingDesc.Value = (string)Local.Ins["COMMON_PRODUCE_ITEM_WAITING_DESC"];
            }

            // TimeValue and TimeDesc both get their new values before the progress bar is updated,
            // and the bar receives the two observables themselves.
            this.TimeValue.Value = task.CurrSchedule;
            this.ProBarViewData.Update(this.TimeValue, this.TimeDesc);
        }
    }
}
