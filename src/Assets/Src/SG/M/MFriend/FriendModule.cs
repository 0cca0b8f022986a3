/*
 * Registers the friend event group and FriendService. It also maps the "FRIEND" view code to
 * FriendView with FriendPresenter, as UI content using FriendViewData. The item model and
 * pre-configuration steps are left empty.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MFriend.View;

namespace Assets.Src.SG.M.MFriend
{
	class FriendModule : BasicModule
	{
		protected override void DoConfigEvent (BasicModule.EventGroupBindHelper helper)
		{
			helper.Bind<FriendEventGroup>();
		}
		
		protected override void DoConfigService (BasicModule.ServiceBindHelper helper)
		{
			helper.Bind<FriendService>();
		}

		protected override void DoConfigItemModel (BasicModule.ItemModelBindHelper helper)
		{

		}

		protected override void DoPreConfig ()
		{

		}

		protected override void DoConfigView (BasicModule.ViewBindHelper helper)
		{
			helper.BindViewCode ("FRIEND").To<FriendView, FriendPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<FriendViewData>();

		}
	}
}
