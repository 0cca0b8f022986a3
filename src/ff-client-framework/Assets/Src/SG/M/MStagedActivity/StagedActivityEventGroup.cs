/*
 * Declares the single event raised when staged activity data changes; the service is passed as the
 * argument so listeners can query it.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MStagedActivity
{
	class StagedActivityEventGroup : EventGroup
	{
		public readonly Event<StagedActivityService> onStagedActivityChanged;
		
		public StagedActivityEventGroup ()
		{
			this.InitEvent (out onStagedActivityChanged);
		}
	}
}
