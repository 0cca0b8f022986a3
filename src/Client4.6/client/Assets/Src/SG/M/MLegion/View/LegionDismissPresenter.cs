using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MLegion.Domain.Event;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MScenes.Domain;
using Assets.Src.SG.M.MError;
using Assets.Src.SG.M.MMessageBox.Domain;
using FF.IOC.Injection;
using Assets.Src.SG.M.Resource.Domain;
using Assets.Src.SG.M.MMailBox.Domain;
using Assets.Src.SG.M.MHero.Domain.Event;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionDismissPresenter : Presenter
    {
       
        public LegionDismissPresenter() { }
    }
}
