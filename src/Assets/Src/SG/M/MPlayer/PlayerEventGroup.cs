/*
 * Declares the player module's events and creates each one in the constructor via InitEvent,
 * passing each readonly field as an out argument, which C# allows only inside the constructor.
 */
using FF.Event;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MPlayer
{
	internal class PlayerEventGroup : EventGroup
	{
		public readonly Event<PlayerService> onPlayerChanged;

		public readonly Event<PlayerService, FuncPromptType> onNewRemind;

		/// <summary>
		/// This is the only event whose sender is PowerService, and it carries a long value.
		/// </summary>
		public readonly Event<PowerService, long> onPowerChanged;

		public readonly Event<PlayerService, int, string> onUpdateBuildingShowInfo;
		
		public PlayerEventGroup()
		{
			base.InitEvent<PlayerService>(out this.onPlayerChanged);
			base.InitEvent<PlayerService, FuncPromptType>(out this.onNewRemind);
			base.InitEvent<PowerService, long>(out this.onPowerChanged);
			base.InitEvent<PlayerService, int, string>(out this.onUpdateBuildingShowInfo);
		}
	}
}
