/*
 * Observable state shared by the rename presenter and the rename panel: the typed name and the
 * cost text, both starting as empty strings.
 */
namespace Assets.Src.SG.M.MCreateRole.Rename{
    using FF.Event.Observable;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System;

    class PlayerRenameViewData : BasicPanelViewData{

        public ObsVal<string> Name{get;private set;}
        public ObsVal<string> CostDesc{get;private set;}

        protected override void Init(){
            base.Init();

            Name = NewVal(string.Empty);
            CostDesc = NewVal(string.Empty);
        }
    }
}
