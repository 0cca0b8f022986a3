/*
 * Declares the guide event group, whose single event, onAllGuideCompleted, carries a GuideService.
 */
using UnityEngine;
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MGuide
{
    internal class GuideEventGroup : EventGroup
    {
        public readonly Event<GuideService> onAllGuideCompleted;
        public GuideEventGroup()
        {
            // A readonly field can be passed as out only within the constructor.
            InitEvent(out onAllGuideCompleted);
        }
    }
}
