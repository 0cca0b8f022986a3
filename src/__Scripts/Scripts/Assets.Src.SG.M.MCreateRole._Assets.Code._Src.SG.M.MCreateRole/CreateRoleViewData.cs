/*
 * Observable state shared by the create-role presenter and panel: the selected gender (male by
 * default), the name text, a ShowGender signal for the selection animation, and the inherited
 * title set to localized text.
 */
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCreateRole{

    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System;

    class CreateRoleViewData : BasicPanelViewData{

        public ObsVal<Gender> SelectGender { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsSignal<Gender> ShowGender { get; private set; }

        protected override void Init(){
            base.Init();
            Title.Value = CommonExtensions.GetLan("CREATE_ROLE_VIEW_TITLE");
            SelectGender = NewVal(Gender.MALE);
            Name = NewVal(string.Empty);

            // SelectGender fires this on every call, even when the gender is unchanged.
            ShowGender = NewSignal<Gender>();
        }
    }
}
