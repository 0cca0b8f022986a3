/*
 * Supplies the home screen's aggregate prompt values. When the service starts it registers with
 * FuncPromptService as the provider for three summary prompt types. It answers each of them by
 * asking FuncPromptService for the value over a fixed set of underlying prompt types. The injected
 * view service is not used by the code here.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MHome
{
    class HomeService : Service, FuncPromptProvider
    {
        [Inject(false)]
        private ViewService mViewService;

        public HomeService()
        {
        }

        /// <summary>
        /// Handles only the three types registered in Start, and returns 0 for any other type.
        /// </summary>
        public int GetFuncPromptValue(FuncPromptType type)
        {
            if (type == FuncPromptType.ENTRY_PROMPT_TOTAL_NUM)
            {
                // The entry total covers the academe, barrack, building info, building position
                // and grand council prompt types, and returns whatever GetValue yields for those
                // five.
                return FuncPromptService.Ins.GetValue(FuncPromptType.ACADEME,
                    FuncPromptType.BARRACK,
                    FuncPromptType.BUILDING_INFO,
                    FuncPromptType.BUILDING_POS,
                    FuncPromptType.GRAND_COUNCIL_ENTRY_NUM);
            }

            if (type == FuncPromptType.ACTIVITY_ENTRY)
            {
                // The activity entry value draws on the power award, daily login, online award,
                // draw equip and treasure prompt types.
                return FuncPromptService.Ins.GetValue(FuncPromptType.POWER_AWARD, FuncPromptType.DAILY_LOGIN, FuncPromptType.ONLINE_AWARD, FuncPromptType.DRAW_EQUIP, FuncPromptType.TREASURE);
            }

            if (type == FuncPromptType.MORE)
            {
                return FuncPromptService.Ins.GetValue(FuncPromptType.BACKPACK, FuncPromptType.FRIEND_BLESS);
            }

            return 0;
        }

        IEnumerator<Yieldable> Service.Start()
        {
            // Until this runs, FuncPromptService has no registration from this service for these
            // three types. The yield break then ends start-up at once without waiting on anything.
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.ENTRY_PROMPT_TOTAL_NUM, FuncPromptType.ACTIVITY_ENTRY, FuncPromptType.MORE);
            yield break;
        }

        void Service.Stop()
        { }
    }
}
