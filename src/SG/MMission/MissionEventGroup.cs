/*
 * Declares the mission module's five events, each typed by sender and payload. Two are mission
 * changes and removals raised by MissionPack; three are weekly, pack and award events with
 * MissionService as sender.
 */
using Assets.Src.SG.M.MMission.Domain;
using FF.Event;
using Assets.Src.Core.Framework;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission
{
    class MissionEventGroup : EventGroup
    {

        public readonly Event<MissionPack, Mission> onMissionChanged;

        /// <summary>
        /// Payload is the removed item id, sent even when no mission had that id.
        /// </summary>
        public readonly Event<MissionPack, int> onMissionRemoved;

        public readonly Event<MissionService, IList<Mission>> onWeeklyMissionChanged;

        public readonly Event<MissionService, MissionPack> onMissionPackChanged;

        public readonly Event<MissionService, int> onMissionReceiveAwardSucc;

        /// <summary>
        /// InitEvent fills each readonly field through out, which C# allows for readonly fields
        /// only inside the constructor.
        /// </summary>
        public MissionEventGroup()
        {
            InitEvent(out onMissionChanged);
            InitEvent(out onMissionRemoved);
            InitEvent(out onWeeklyMissionChanged);
            InitEvent(out onMissionPackChanged);
            InitEvent(out onMissionReceiveAwardSucc);
        }
    }
}
