/*
 * Registers the views of the create-role module. The role creation and rename view codes are each
 * bound as pop-up views with their view, presenter and view data types. The event, item model,
 * service and pre-config hooks are left empty.
 */
using FF.Common;

namespace Assets.Src.SG.M.MCreateRole{

    using Assets.Src.Core.Framework;
    using Rename;

    class CreateRoleModule : BasicModule{

        protected override void DoConfigEvent(EventGroupBindHelper helper){
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper){
        }

        protected override void DoConfigService(ServiceBindHelper helper){
        }

        protected override void DoConfigView(ViewBindHelper helper){
            helper.BindViewCode(SGViewFacade.CREATE_ROLE).To<CreateRoleView, CreateRolePresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<CreateRoleViewData>();

            // Rename uses the same pop-up setup, and its classes are reached through the Rename
            // namespace import.
            helper.BindViewCode(SGViewFacade.PLAYER_RENAME).To<PlayerRenameView, PlayerRenamePresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<PlayerRenameViewData>();
        }

        protected override void DoPreConfig(){
        }
    }
}
