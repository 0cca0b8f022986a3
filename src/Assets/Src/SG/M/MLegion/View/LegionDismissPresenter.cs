/*
 * Presenter subclass with only an empty constructor; it declares no fields or behaviour.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MLegion.View;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionDismissPresenter : Presenter
    {
       
        public LegionDismissPresenter() { }
    }
}
