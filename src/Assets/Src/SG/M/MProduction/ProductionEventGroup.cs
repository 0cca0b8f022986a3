/*
 * Declares the production events raised by Producer and ProductionService, each created through
 * InitEvent in the constructor. onNumberChanged carries the producer, the task, the task's Number,
 * its LocalNumber and the increment, in that order.
 */
using FF.IOC;
using FF.Common;
using FF.Event;
using FF.Pool;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MProduction.Domain;

namespace Assets.Src.SG.M.MProduction
{
	class ProductionEventGroup:EventGroup
	{
		public readonly Event<Producer,ProduceTask> onTaskAdded;
		public readonly Event<Producer,ProduceTask> onTaskRemoved;
		public readonly Event<Producer> onProduceStep;
		public readonly Event<Producer,ProduceTask,int,int,int> onNumberChanged;

		public ProductionEventGroup()
		{
			InitEvent(out onTaskAdded);
			InitEvent(out onTaskRemoved);
			InitEvent(out onProduceStep);
			InitEvent(out onNumberChanged);
		}
	}
}
