/*
 * Represents one blocked-player row. Update copies a ChatSpeaker's ID, name, level and head item
 * into observables.
 */
using FF.Event.Observable;
using FF.Event;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using FF.Common;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MChat.View.Shield
{
	internal class ChatShieldPlayerViewData : ViewData
	{
		public ObsVal<long> ID { get; private set; }

		public ObsVal<string> ShowName { get; private set; }

		public ObsVal<string> Name { get; private set; }

		public ObsVal<string> BtnText { get; private set; }

		public ItemGridViewData Head { get; private set; }

		public ChatShieldPlayerViewData()
		{
		}

		protected override void Init()
		{
			ID = this.NewVal<long>(0);
			Head = this.NewData<ItemGridViewData>();
			Name = this.NewVal<string>(string.Empty);
			ShowName = this.NewVal<string>(string.Empty);
			BtnText = this.NewVal<string>("COMMON_DELETE_BTN".GetLan());
		}

		/// <summary>
		/// ShowName puts the formatted level in brackets after the name, as Name(level). Name keeps
		/// the bare name, which ChatShieldPresenter.RemoveShield sends along with the ID.
		/// </summary>
		public void Update(ChatSpeaker player)
		{
			ID.Value = player.ID;
			Head.SetItemID(player.Head);
			Head.SetHeadBgName();
			Name.Value = player.Name;
			ShowName.Value = player.Name + "(" + player.Level.FormatLevel() + ")";
		}
	}
}
