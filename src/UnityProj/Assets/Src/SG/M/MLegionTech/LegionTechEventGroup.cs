/*
 * Holds one event, onLegionTechChanged, typed on LegionTechService and created by InitEvent in the
 * constructor.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MLegionTech
{
	internal class LegionTechEventGroup : EventGroup
	{
		public readonly Event<LegionTechService> onLegionTechChanged;
		public LegionTechEventGroup()
		{
			base.InitEvent<LegionTechService>(out this.onLegionTechChanged);
		}
	}
}
