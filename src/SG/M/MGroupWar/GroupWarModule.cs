/*
 * Registers the group war module: an event group whose onGroupWarChanged event carries the
 * GroupWarService, the service itself, and the GROUP_WAR view code wired to its view, presenter
 * and view data as UI content. GroupWarService triggers that event after round fetches that do not
 * open the view.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MGroupWar
{
    class GroupWarEventGroup : EventGroup
    {
        public readonly FF.Event.Event<GroupWarService> onGroupWarChanged;

        public GroupWarEventGroup()
        {
            this.InitEvent(out onGroupWarChanged);
        }
    }

    class GroupWarModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<GroupWarEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<GroupWarService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("GROUP_WAR")
                .To<MGroupWar.View.GroupWarView, MGroupWar.View.GroupWarPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<MGroupWar.View.GroupWarViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
