/*
 * Declares the events of the world module. Most take WorldService as their sender, followed by
 * payload types such as the world state, positions or quest tasks.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Common;
using FF.Event;

namespace Assets.Src.SG.M.MWorld
{
    class WorldEventGroup : EventGroup
    {
        public readonly Event<WorldService, WorldState> onWorldStateChanged;

        public readonly Event<WorldService, WorldState, Pos, bool> onFocus;

        public readonly Event<WorldService, WorldState, Pos> onAbsoluteFocus;

        public readonly Event<WorldService, QuestTask> onQTAdded;

        public readonly Event<WorldService, QuestTask> onQTRemoved;

        public readonly Event<WorldService, QuestTask> onQTStateChanged;

        public readonly Event<WorldService, Pos, Pos> onRelocateSucc;

        public readonly Event<WorldService, Capital> onGetCapitalSucc;

        public readonly Event<WorldService> onGetCSListSucc;

        public readonly Event<WorldService> onOrderCapitalStationSucc;

        public readonly Event<WorldService> onGetCAttackedListSucc;

        /// <summary>
        /// Unlike the others, this event carries only the changed Place, with no WorldService
        /// sender.
        /// </summary>
        public readonly Event<Place> onPlaceChanged;

        public readonly Event<WorldService> onGetCapitalOccupyInfoSucc; 

        /// <summary>
        /// Readonly fields can only be assigned in the constructor, so a new event needs both a
        /// field and an InitEvent call here; without the call, the field stays null.
        /// </summary>
        public WorldEventGroup()
        {
            InitEvent(out onWorldStateChanged);
            InitEvent(out onFocus);
            InitEvent(out onAbsoluteFocus);

            InitEvent(out onQTAdded);
            InitEvent(out onQTRemoved);
            InitEvent(out onQTStateChanged);

            InitEvent(out onRelocateSucc);

            InitEvent(out onGetCapitalSucc);

            InitEvent(out onGetCSListSucc);
            InitEvent(out onOrderCapitalStationSucc);
            InitEvent(out onGetCAttackedListSucc);

            InitEvent(out onPlaceChanged);

            InitEvent(out onGetCapitalOccupyInfoSucc);
        }
    }
}
