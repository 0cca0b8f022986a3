/*
 * Keeps a client-side cache of capital war targets, keyed by item ID, in step with the server.
 * GetCapitalWar, Apply and CancelApply each start a job that calls the remote service and waits
 * for the result. On success the job updates the cached CapitalWarInfo entries and raises
 * onCapitalWarChanged so listeners can re-read the cache. Apply and CancelApply also close a
 * related view and show a floating message. On start the service listens for legion functions
 * being opened and opens the capital war screen when the function ID is 5.
 */
using Assets.Src.SG.M.MCapitalWar.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.Common;
using FF.Common.Stream;
using FF.IOC;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MLegion;
using IOC = FF.IOC.Injection;

namespace Assets.Src.SG.M.MCapitalWar
{
    internal class CapitalWarService : BasicService
    {
        [IOC.Inject]
        private LegionEventGroup mLEG;
        [IOC.Inject]
        private SGViewFacade mViewFacade;
        [IOC.Inject]
        private CapitalWarRemoteService mCWRS;
        [IOC.Inject]
        private ItemService mIS;
        [IOC.Inject]
        private CapitalWarEventGroup mCWEG;
        [IOC.Inject]
        private FloatService mFS;
        [IOC.Inject]
        private ViewService mVS;

        /// <summary>
        /// The map is filled only by UpdateInfo. GetCapitalInfo indexes it directly, so an ID that
        /// GetCapitalWar never loaded throws KeyNotFoundException.
        /// </summary>
        private IDictionary<int, CapitalWarInfo> capitalWarInfoMap = new Dictionary<int, CapitalWarInfo>();

        public Stream<CapitalWarInfo> CapitalInfos
        {
            get
            {
                return capitalWarInfoMap.Values.Stream();
            }
        }

        public CapitalWarInfo GetCapitalInfo(int itemID)
        {
            return capitalWarInfoMap[itemID];
        }

        public void GetCapitalWar()
        {
            // The public methods start jobs and return at once; callers learn the outcome through
            // onCapitalWarChanged.
            FF.Worker.JobCenter.Ins.RunJob(DoGetCapitalWar());
        }

        public void Apply(int capitalID, EmbattledDTO embattled)
        {
            FF.Worker.JobCenter.Ins.RunJob(DoApply(capitalID,embattled));
        }

        public void CancelApply(int capitalID)
        {
            FF.Worker.JobCenter.Ins.RunJob(DoCancelApply(capitalID));
        }

        private IEnumerator<Yieldable> DoCancelApply(int capitalID)
        {
            var result = mCWRS.CancelApply(capitalID);
            yield return result;
            // A failed request leaves the cache untouched and raises no event.
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<CapitalWarApplyDTO>();
                // The capital target ID in the response picks the entry, which must already be
                // cached by GetCapitalWar or this lookup throws.
                var info = this.capitalWarInfoMap[dto.capitalTargetID];
                info.Applied = false;
                // The apply counts are replaced with the server's totals rather than adjusted
                // locally.
                info.AllApplyNum = dto.allApplyNum;
                info.LegionApplyNum = dto.legionApplyNum;
                mVS.CloseView("TROOP_DETAILS");
                mFS.Float("CAPITAL_WAR_VIEW_CANCEL_APPLY_INFO".GetLan());
                mCWEG.onCapitalWarChanged.Trigger(this);
            }
        }

        private IEnumerator<Yieldable> DoApply(int capitalID, EmbattledDTO embattled)
        {
            var result = mCWRS.Apply(capitalID,embattled);
            yield return result;
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<CapitalWarApplyDTO>();
                var info = this.capitalWarInfoMap[dto.capitalTargetID];
                info.Applied = true;
                info.AllApplyNum = dto.allApplyNum;
                info.LegionApplyNum = dto.legionApplyNum;
                mVS.CloseView("TROOP");
                mFS.Float("CAPITAL_WAR_FORM_VIEW_JOIN_SUCCESS".GetLan());
                mCWEG.onCapitalWarChanged.Trigger(this);
            }            
        }

        private IEnumerator<Yieldable> DoGetCapitalWar()
        {
            var result = mCWRS.GetCapitalWar();
            yield return result;
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<CapitalWarDTO>();
                // Each target in the response is merged into the cache. Targets missing from the
                // response stay cached unchanged.
                dto.targets.Stream().ForEach(dto1 => { UpdateInfo(dto1); });
                // The change event fires once, after all targets are merged, not once per target.
                mCWEG.onCapitalWarChanged.Trigger(this);
            }
        }

        protected override IEnumerator<Yieldable> Start()
        {  
            mLEG.onLegionFuncOpend.AddHandler(LegionFuncOpendHandler);
            yield break;
        }

        private void LegionFuncOpendHandler(object sender,int funcItemID)
        {
            if (funcItemID == 5)
            {
                mViewFacade.OpenCapitalWar();
            }
        }

        protected override void Stop()
        {
           
        }

        private void UpdateInfo(CapitalWarTargetDTO dto)
        {
            CapitalWarInfo info;
            // The model and rank types are set only when an entry is first created. Later
            // responses refresh only the legion, shares, apply state, counts and war result.
            if (capitalWarInfoMap.ContainsKey(dto.itemID))
            {
                info = capitalWarInfoMap[dto.itemID];
            }
            else
            {
                info = new CapitalWarInfo();
                info.ItemID = dto.itemID;
                info.CapitalModel = mIS.GetItemModel<CapitalModel>(dto.capital.capitalID);
                info.AttackRankType = (SGRankType)dto.attRankType;
                info.DefendRankType = (SGRankType)dto.defRankType;
                capitalWarInfoMap[info.ItemID] = info;
            }
            info.LegionName = dto.capital.legionInfo.name;
            info.LegionID = dto.capital.legionInfo.id;
            info.Shares = dto.capital.shares;
            info.Applied = dto.applied;
            info.AllApplyNum = dto.capitalApplyDTO.allApplyNum;
            info.LegionApplyNum = dto.capitalApplyDTO.legionApplyNum;
            // The war result fields change only when a result is present, so a response without
            // one keeps the previous GroupWarID and WinCamp.
            if (dto.warResult.IsNotNull())
            {
                info.GroupWarID = dto.warResult.groupWarID;
                info.WinCamp = (Camp)dto.warResult.winCamp;
            }
        }
    }
}
