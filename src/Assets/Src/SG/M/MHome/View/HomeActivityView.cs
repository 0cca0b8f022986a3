/*
 * Holds the observable state for one entry in the home view: icon name, optional info text with
 * its prompt type, visibility flags and entry kind. Init creates each value with its default, and
 * private setters mean only this class can replace an observable itself.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MHome.Domain;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCampaign.Domain;
using FF.IOC;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Tips;
using DG.Tweening;
namespace Assets.Src.SG.M.MHome.View
{
    class HomeActivityViewData : ViewData
    {
        /// <summary>
        /// With these defaults a new entry starts hidden, showing no info, with no prompt type,
        /// counted as an activity, and with its effect on.
        /// </summary>
        protected override void Init()
        {
            IconName = NewVal<string>(string.Empty);
            ShowInfo = NewVal<bool>(false);
            Info = NewVal<string>(string.Empty);
            PromptType = NewVal<FuncPromptType>(FuncPromptType.NULL);
            Show = NewVal<bool>(false);
            Type = NewVal<HomeOPType>(HomeOPType.ACTIVITY);
            // ShowEffect is the only flag here that defaults to true.
            ShowEffect = NewVal<bool>(true);
        }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<bool> ShowInfo { get; private set; }

        public ObsVal<string> Info { get; private set; }

        public ObsVal<FuncPromptType> PromptType { get; private set; }

        public ObsVal<HomeOPType> Type { get; private set; }

        public ObsVal<bool> Show { get; private set; }

        public ObsVal<bool> ShowEffect { get; private set; }
    }
}
