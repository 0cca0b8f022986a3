using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.JalbeRixEntry {
    class GameEntryEventGroup : EventGroup {
    }
}
