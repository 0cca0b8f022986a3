/*
 * Holds observable values that describe a route and refreshes them: Update sets the item ID, icon
 * name and position segment from a quest task, and UpdateSchedule sets the progress and
 * remaining-time text from a time trigger.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.System.Domain;
using FF.Common;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View
{
    class TravelRouteViewData : ViewData
    {
        public TravelRouteViewData()
        {
        }

        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<PosSegment> Segment { get; private set; }
        public ObsVal<float> Schedule { get; private set; }
        public ObsVal<string> TagIconName { get; private set; }
        public ObsVal<string> TagText { get; private set; }

        /// <summary>
        /// Every property stays null until this runs, so both update methods rely on it having run
        /// first.
        /// </summary>
        protected override void Init()
        {
            this.ItemID = this.NewVal<int>(0);
            this.Schedule = this.NewVal<float>(0);
            this.TagIconName = this.NewVal<string>(string.Empty);
            this.TagText = this.NewVal<string>(string.Empty);
            this.Segment = this.NewVal<PosSegment>(new PosSegment());
        }

        public void Update(QuestTask qt, Pos selfPos, Player player)
        {
            this.ItemID.Value = qt.ItemID;
            // Concatenating with an empty string turns the Head value into text for the icon name.
            this.TagIconName.Value = player.Head + "";
            // In the GO_TO state the segment runs from the given position to the task's place; in
            // every other state the two endpoints are swapped.
            if (qt.TaskState == Server.Enum.QuestState.GO_TO)
            {
                this.Segment.Value = new PosSegment()
                {
                    P1 = selfPos,
                    P2 = qt.Place.Position,
                };
            }
            else
            {
                this.Segment.Value = new PosSegment()
                {
                    P1 = qt.Place.Position,
                    P2 = selfPos,
                };
            }
        }

        public void UpdateSchedule(TimeTrigger tt)
        {
            this.Schedule.Value = tt.TotalSchedule;
            this.TagText.Value = tt.TotalRemain.FormatTimeSpan(false, "d", "h", "m", "s");
        }
    }
}
