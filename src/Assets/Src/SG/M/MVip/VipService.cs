/*
 * Keeps the player's VIP state and the table of VIP gifts. Start builds the gift list and its
 * level and mission-alias indexes from item models, creates the single Vip item, applies any VIP
 * data already in the game DTO and then listens for server pushes. Each update from a push or a
 * purchase raises onVipChanged. The service also decides which timers can finish for free at the
 * current VIP level, and it runs gift purchases through a confirm box and a remote call.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MVip.Domain;
using FF.Common.Stream;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MVip
{
    internal class VipService : BasicService, ItemProvider
    {
        [Inject(false)]
        private BuildingService mBuildingService;

        [Inject(false)]
        private GameDTOHolder gameDTOHolder;

        [Inject(false)]
        private ItemService mIS;

        [Inject(false)]
        private TimeTriggerService mTTS;

        [Inject(false)]
        private VipRemoteService mVS;

        [Inject(false)]
        private VipEventGroup mVEG;

        [Inject(false)]
        private SGViewFacade ViewFacade;

        private Vip mVip;

        private string freeTimesFx;

        /// <summary>
        /// Filled in Start and cleared in Stop.
        /// </summary>
        private IList<VipGift> mVipGiftList = new List<VipGift>();

        private IDictionary<int, VipGift> mVipGiftLevelMap = new Dictionary<int, VipGift>();

        private IDictionary<string, VipGift> mVipGiftMissionAliasMap = new Dictionary<string, VipGift>();

        /// <summary>
        /// Highest gift level, taken from the last gift in the list.
        /// </summary>
        private int topLevel;

        protected override IEnumerator<Yieldable> Start()
        {
            mIS.RegisterItemProvider(this, SGItemType.VIP);

            var models = mIS.GetItemModels<VipGiftModel>(SGItemType.VIP_GIFT);
            mVipGiftList = models.Stream().Map(i => new VipGift(i)).ToList();
            mVipGiftList.Stream().ForEach(i => {
                // Dictionary.Add throws on a duplicate key, so two gifts with the same level or
                // the same mission alias stop Start here.
                mVipGiftLevelMap.Add(i.VipLevel, i);
                mVipGiftMissionAliasMap.Add(i.Model.DailyWelfareMissionAlias, i);
            });

            var vm = new VipModel();
            mIS.AddModel(vm);
            mVip = new Vip(vm);

            var dto = gameDTOHolder.GameDTO;

            if (dto.vipDTO.IsNotNull())
            {
                mVip.Update(dto.vipDTO);
                // Each item ID listed in the saved data marks its matching gift as bought.
                dto.vipDTO.gifts.Stream().ForEach(itemID =>
                {
                    var g = mVipGiftList.Stream().Filter(i => i.ItemID == itemID).GetFirst().Value;
                    g.Buyed = true;
                });
            }

            freeTimesFx = CommonExtensions.GetLan("VIP_FREE_TIMES");
            // Relies on the gift list ending with the highest level. An empty list gives index -1
            // and throws.
            topLevel = mVipGiftList[mVipGiftList.Count - 1].VipLevel;

            // Both pushes update the same Vip and raise onVipChanged.
            ListenPush<VipExpAlterDTO>(VipExpAlterDTO._DTOID_, OnVipExpAlterDTO);
            ListenPush<VipDTO>(VipDTO._DTOID_, OnVipDTO);
            yield break;
        }

        /// <summary>
        /// Only the gift collections are cleared, so mVip and topLevel keep their values.
        /// </summary>
        protected override void Stop()
        {
            mVipGiftList.Clear();
            mVipGiftLevelMap.Clear();
            mVipGiftMissionAliasMap.Clear();
        }

        /// <summary>
        /// There is one VIP item, so the ID is ignored and the Vip is returned.
        /// </summary>
        Item ItemProvider.GetSingleItem(int itemID)
        {
            return mVip;
        }

        private void OnVipExpAlterDTO(VipExpAlterDTO dto)
        {
            mVip.Update(dto);
            mVEG.onVipChanged.Trigger(this);
        }

        private void OnVipDTO(VipDTO dto)
        {
            mVip.Update(dto);
            mVEG.onVipChanged.Trigger(this);
        }

        public IList<VipGift> GetVipGiftList()
        {
            return mVipGiftList;
        }

        public VipGift GetVipGift(int vipLevel)
        {
            return mVipGiftLevelMap.Get(vipLevel);
        }

        public VipGift GetVipGift(string missionAlias)
        {
            return mVipGiftMissionAliasMap.Get(missionAlias);
        }

        public int TopLevel
        {
            get { return topLevel; }
        }

        public Vip Vip
        {
            get { return mVip; }
        }

        public int VipLevel
        {
            get { return mVip.VipLevel; }
        }

        /// <summary>
        /// Only building-queue and soldier-training timers qualify, and only if their total
        /// remaining time passes the check below.
        /// </summary>
        public bool CanFree(TimeTrigger timeTrigger)
        {
            if (timeTrigger.IsNull())
            {
                return false;
            }
            return (timeTrigger.Type == TimeTriggerType.BUILDING_QUEUE || timeTrigger.Type == TimeTriggerType.SOLDIER_TRAIN)
                && CanFree(timeTrigger.TotalRemain);
        }

        /// <summary>
        /// Zero or negative time is never free. Otherwise the limit is inclusive: with FreeTimes
        /// 300, a time of 300 is free and 301 is not.
        /// </summary>
        public bool CanFree(long time)
        {
            if (time <= 0)
            {
                return false;
            }

            return time <= FreeTimes;
        }

        /// <summary>
        /// Recomputed on every read by running the localized formula with the current VIP level as
        /// "level".
        /// </summary>
        public long FreeTimes
        {
            get
            {
                var fx = freeTimesFx;
                return LuaUtils.RunFxGetLong(fx, new Dictionary<string, object>()
                {
                    { "level", Vip.VipLevel }
                }, false);
            }
        }

        public void BuyGift(int giftItemID)
        {
            var gift = mVipGiftList.Stream()
                .Filter(i => i.ItemID == giftItemID)
                .GetFirst().Value;

            // Players below the gift's level get a prompt instead of a confirm box. The confirm
            // text shows the first cost demand's expected value and the gift level, and only
            // confirming starts the purchase job.
            if (VipLevel >= gift.VipLevel)
            {
                var demandValue = mIS.TryToDoAction(LocalAction.VIP_BUY_GIFT_NORMAL,
                        gift.Model).GetFirstCostDemandResult().ExpectValue;

                ViewFacade.OpenNormalConfirmBox(
                    CommonExtensions.GetLan("VIP_BUY_CONFIRM_TIP").Formatx(demandValue, gift.VipLevel),
                    () => DoBuyGift(giftItemID).RunAsJob(),
                    null, true, ConfirmBoxNotPromptType.EMPTY
                );
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("VIP_LEVEL_UN_SATISFY_TIP"));
            }
        }

        private IEnumerator<Yieldable> DoBuyGift(int gilfItemID)
        {
            var result = mVS.BuyGift(gilfItemID);
            yield return result;

            // On failure nothing changes. On success the returned VipDTO replaces the VIP data,
            // every gift it lists is marked bought, and listeners are notified.
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<VipDTO>();
                mVip.Update(dto);
                dto.gifts.Stream().ForEach(itemID => {
                    var g = mVipGiftList.Stream().Filter(i => i.ItemID == itemID).GetFirst().Value;
                    g.Buyed = true;
                });
                mVEG.onVipChanged.Trigger(this);
            }
        }
    }
}
