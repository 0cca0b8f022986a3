/*
 * Drives the novice pack pop-up. On load it builds the award list from a localized string and
 * pushes it into the shared view data; on claim it asks the service and closes only after success.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MNovicePacks.Domain;
using Assets.Src.SG.System;
using FF.Common.Stream;
using System.Collections.Generic;
using UnityEngine;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MNovicePacks.View
{
    class NovicePacksPresenter : Presenter
    {
        [Inject]
        private NovicePacksViewData mViewData;

        [Inject]
        private ItemService mItemService;

        [Inject]
        private NovicePacksService mNovicePacksService;

        public override void OnViewLoaded(params object[] args)
        {
            // The localized text holds JSON award entries separated by '|'. Each one is parsed
            // into a NovicePacksAward and its alias resolved to an item model, so three segments
            // give three awards in text order.
            IList<Award> list = "NOVICEPACKS_AWARD_LIST".GetLan().Split('|')
                            .Stream<string>()
                            .Map<NovicePacksAward>(JsonUtility.FromJson<NovicePacksAward>)
                            .Map<Award>(i => new Award(mItemService.GetItemModel<ItemModel>(i.Alias), i.Number))
                            .ToList();

            mViewData.AwardList.RefreshDataList(list, (AwardGridViewData vd, Award award) =>
            {
                vd.Update(award);
            });

        }

        public void RewardPacks()
        {
            // On failure the callback does nothing and the pop-up stays open.
            mNovicePacksService.GainNovicePacks(succ =>
            {
                if (succ)
                {
                    CloseView();
                }
            });
        }
    }
}
