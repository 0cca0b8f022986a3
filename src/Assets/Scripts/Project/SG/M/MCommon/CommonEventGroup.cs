/*
 * Declares the shared onSelectPlayer event, which carries a presenter, a selection type, an id
 * list and a string list, and creates it through InitEvent.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MHome;
using FF.Event;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon
{
	/// <summary>
	/// 公共的事件组
	/// </summary>
	class CommonEventGroup : EventGroup
	{
		public readonly Event<Presenter, SelectPlayerType, IList<long>, IList<string>> onSelectPlayer;

		public CommonEventGroup()
		{
			InitEvent(out onSelectPlayer);
		}
	}
}
