/*
 * Declares onResourcesChanged, which Resource raises after a pushed change with itself, its new
 * number, its maximum and the change amount.
 */
using FF.Event;
using Assets.Src.SG.M.MResources.Domain;
namespace Assets.Src.SG.M.MResources {
	using Core.Framework;
	internal class ResourcesEventGroup : EventGroup {

		public readonly Event<Resource, long, long, long> onResourcesChanged;

		public ResourcesEventGroup() {
			InitEvent(out onResourcesChanged);
		}

	}
}
