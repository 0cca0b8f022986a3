/*
 * Holds the observable state of one home entry: its entry type, a description text and whether
 * that description is shown. They start as BUILD_POS, empty and hidden.
 */
using System;
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MHome.Domain;

namespace Assets.Src.SG.M.MHome.View
{
    class HomeEntryViewData : ViewData
    {
        protected override void Init()
        {
            Type = NewVal<HomeOPType>(HomeOPType.BUILD_POS);
            Desc = NewVal(string.Empty);
            ShowDesc = NewVal(false);
        }

        public ObsVal<HomeOPType> Type { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<bool> ShowDesc { get; private set; }
    }
}
