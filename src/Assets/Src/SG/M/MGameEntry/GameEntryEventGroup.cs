/*
 * Declares an EventGroup subclass that adds no members of its own.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MGameEntry {
    class GameEntryEventGroup : EventGroup {
    }
}
