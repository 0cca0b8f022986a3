/*
 * Keeps the client's copy of legion welfare state: level, construction points, battle welfare
 * awards, activity level and exp, mission finish counts and the activity reward lists. Each public
 * action starts a job that calls the remote service. On success the two refresh paths overwrite
 * the cached fields from the returned DTO and raise onLegionWelfareChanged, while allocation
 * removes one award and raises onAllocateSuccessed. Missions are built only after boot finishes.
 * The service also answers function-prompt counts for three prompt types.
 */
#region

using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegionWelfare.Domain;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using JetBrains.Annotations;

#endregion

namespace Assets.Src.SG.M.MLegionWelfare
{
    internal class LegionWelfareService : Service, FuncPromptProvider
    {
        [Inject(false)] private LegionEventGroup mLEG;
        [Inject(false)] private LegionWelfareEventGroup mLWEG;
        [Inject(false)] private SystemEventGroup mSEG;
        [Inject(false)] private LegionWelfareRemoteService mLWRS;
        [Inject(false)] private SGViewFacade mViewFacade;
        [Inject(false)] private ResourcesService mRS;
        [Inject(false)] private MissionService mMS;
        [Inject(false)] private ItemService mIS;

        private int level;
        private long constructions;
        /// <summary>
        /// Holds one entry per unit: a server award with Num 3 is stored as three awards with Num
        /// 1, so each allocation can remove a single entry.
        /// </summary>
        private List<Award> battleWelfareAwards;
        private int activeLevel;
        private long activeExp;
        private long activeMaxExp;
        /// <summary>
        /// Keyed by mission item ID. It is null until InitMission runs after boot, and both
        /// MissionList and the refresh paths read it.
        /// </summary>
        private Dictionary<int, LegionActiveMission> missionMap;
        /// <summary>
        /// Built from the DTO's activeWalfare, while gainAwardList comes from legionActiveWalfare.
        /// Only gainAwardList drives the activity prompt.
        /// </summary>
        private IList<Award> gainedAwardList;
        private IList<Award> gainAwardList;

        public LegionWelfareService()
        {
        }

        public int Level { get { return level; } }

        public long Constructions { get { return constructions; } }

        /// <summary>
        /// Read live from the CONTRIBUTIONS resource rather than cached like Constructions.
        /// </summary>
        public long Donate { get { return mRS.GetResource(ResourcesType.CONTRIBUTIONS).Number; } }

        /// <summary>
        /// True exactly when the LEG_WELFARE_TIMES resource count is 0, and the daily prompt is
        /// raised only while this is false.
        /// </summary>
        public bool HasGainDaily { get { return mRS.GetResourceNum(ResourcesType.LEG_WELFARE_TIMES) == 0 ; } }

        public List<Award> BattleWelfareAwards { get { return battleWelfareAwards; } }

        public int ActiveLevel { get { return activeLevel; } }

        public long ActiveExp { get { return activeExp; } }

        public long ActiveMaxExp { get { return activeMaxExp; } }

        public IList<Award> GainedAwardList { get { return gainedAwardList; } }

        public IList<Award> GainAwardList { get { return gainAwardList; } }

        public Stream<LegionActiveMission> MissionList
        {
            // The values are LegionActiveMission objects, so setting FinishTimes through the
            // stream changes the entries stored in the map.
            get { return missionMap.Values.Stream(); }
        }

        #region Implementation of Service

        [NotNull]
        IEnumerator<Yieldable> Service.Start()
        {
            // Removed again in Stop, so the handler is attached only while the service runs.
            mLEG.onLegionFuncOpend.AddHandler(LegionFuncOpendHandler);
            // Created here so that both refresh paths can Clear it rather than test it for null.
            battleWelfareAwards = new List<Award>();
            // Missions are built as a job once boot has finished, not during Start itself.
            mSEG.onBootFinish.AddHandler(() =>
            {
                InitMission().RunAsJob();
            }, 0, true);
            // The three types registered here are the ones answered by GetFuncPromptValue below.
            FuncPromptService.Ins.RegisterProvider(this,
                FuncPromptType.LEGION_DAILY_WELFARE, FuncPromptType.LEGION_ACTIVE_WELFARE, FuncPromptType.LEGION_WELFARE);
            yield break;
        }

        [NotNull]
        private IEnumerator<Yieldable> InitMission()
        {
            yield return Jobs.Transfer("ASSISTANT");
            // A new map replaces any earlier one, and a repeated ItemID keeps only the last model.
            missionMap = new Dictionary<int, LegionActiveMission>();
            foreach (var missionModel in mMS.GetMissionModelList(SGMissionType.LEGION_ACTI))
            {
                var mission = new LegionActiveMission();
                mission.ItemID = missionModel.ItemID;
                mission.Model = missionModel;
                missionMap[mission.ItemID] = mission;
            }
            yield return Jobs.TransferEnd();
        }

        void Service.Stop()
        {
            mLEG.onLegionFuncOpend.RemoveHandler(LegionFuncOpendHandler);
        }

        #endregion

        private void LegionFuncOpendHandler(object sender, int funcItemID)
        {
            // Only func item 2 opens the welfare screen, passing argument 0, and every other func
            // item is ignored.
            if (funcItemID == 2)
            {
                mViewFacade.OpenLegionWelfare(0);
            }
        }

        /// <summary>
        /// The public actions only start a job and return at once. Results reach listeners through
        /// the event group, not through a return value.
        /// </summary>
        public void GetLegionWelfareInfo()
        {
            JobCenter.Ins.RunJob(DoGetLegionWelfareInfo());
        }

        public void ReceiveWelfare()
        {
            JobCenter.Ins.RunJob(DoReceiveWelfare());
        }

        public void AllocateWelfare(int itemID, int num, long targetID)
        {
            JobCenter.Ins.RunJob(DoAllocateWelfare(itemID, num, targetID));
        }

        public void ReceiveActiveWelfare()
        {
            JobCenter.Ins.RunJob(DoReceiveActiveWelfare());
        }

        private IEnumerator<Yieldable> DoReceiveActiveWelfare()
        {
            ServerResult result = mLWRS.ReceiveActiveWelfare();
            // Waits for the server reply. On failure no field changes and no event is raised.
            yield return result;
            if (result.Succeed)
            {
                LegionWelfareDTO legionWelfareDTO = result.Response.GetBody<LegionWelfareDTO>();
                this.level = legionWelfareDTO.level;
                this.constructions = legionWelfareDTO.constructions;
                this.battleWelfareAwards.Clear();
                // Splits each award into units, so an award of item X with Num 2 becomes two Award
                // objects of X with Num 1.
                foreach (Award award in mIS.CreateAwardList(legionWelfareDTO.walfareList))
                {
                    for (int i = 0; i < award.Num; i++)
                    {
                        this.battleWelfareAwards.Add(new Award(mIS.GetItemModel<ItemModel>(award.ItemID), 1));
                    }
                }
                this.activeLevel = legionWelfareDTO.actiLevel;
                this.activeExp = legionWelfareDTO.actiExp;
                this.activeMaxExp = legionWelfareDTO.maxActiExp;
                // All counts are reset first, so a mission missing from the response reads 0
                // instead of keeping its old count.
                MissionList.ForEach(mission => mission.FinishTimes = 0);
                if(legionWelfareDTO.missionList !=null && legionWelfareDTO.missionList.missions.IsNotBlank())
                foreach (var sharingMission in legionWelfareDTO.missionList.missions)
                {
                    // Each mission ID in the response is looked up with the indexer, so it must
                    // already be in missionMap, which InitMission fills after boot.
                    var mission = missionMap[sharingMission.itemID];
                    mission.FinishTimes = sharingMission.finishTimes;
                }
                this.gainAwardList = mIS.CreateAwardList(legionWelfareDTO.legionActiveWalfare);
                this.gainedAwardList = mIS.CreateAwardList(legionWelfareDTO.activeWalfare);
                // Raised last, so handlers see every field already updated.
                this.mLWEG.onLegionWelfareChanged.Trigger(this);
            }
        }

        private IEnumerator<Yieldable> DoAllocateWelfare(int itemID, int num, long targetID)
        {
            ServerResult result = mLWRS.AllocateWelfare(itemID, num, targetID);
            yield return result;
            if (result.Succeed)
            {
                Award targetAward = null;
                // Finds the first cached unit with the allocated item ID.
                foreach (var award in battleWelfareAwards)
                {
                    if (award.ItemID == itemID)
                    {
                        targetAward = award;
                        break;
                    }
                }
                // Removes one unit per call, whatever num was sent. If no unit matches,
                // targetAward stays null and List.Remove leaves the list unchanged.
                battleWelfareAwards.Remove(targetAward);
                this.mLWEG.onAllocateSuccessed.Trigger(this);
            }
        }

        /// <summary>
        /// Applies the DTO exactly as DoReceiveActiveWelfare does, differing only in the remote
        /// call.
        /// </summary>
        private IEnumerator<Yieldable> DoGetLegionWelfareInfo()
        {
            ServerResult result = mLWRS.GetLegionWelfareInfo();
            yield return result;
            if (result.Succeed)
            {
                LegionWelfareDTO legionWelfareDTO = result.Response.GetBody<LegionWelfareDTO>();
                this.level = legionWelfareDTO.level;
                this.constructions = legionWelfareDTO.constructions;
                this.battleWelfareAwards.Clear();
                foreach (Award award in mIS.CreateAwardList(legionWelfareDTO.walfareList))
                {
                    for (int i = 0; i < award.Num; i++)
                    {
                        this.battleWelfareAwards.Add(new Award(mIS.GetItemModel<ItemModel>(award.ItemID), 1));
                    }
                }
                this.activeLevel = legionWelfareDTO.actiLevel;
                this.activeExp = legionWelfareDTO.actiExp;
                this.activeMaxExp = legionWelfareDTO.maxActiExp;
                MissionList.ForEach(mission => mission.FinishTimes = 0);
                if(legionWelfareDTO.missionList !=null && legionWelfareDTO.missionList.missions.IsNotBlank())
                    foreach (var sharingMission in legionWelfareDTO.missionList.missions)
                    {
                        var mission = missionMap[sharingMission.itemID];
                        mission.FinishTimes = sharingMission.finishTimes;
                    }
                this.gainAwardList = mIS.CreateAwardList(legionWelfareDTO.legionActiveWalfare);
                this.gainedAwardList = mIS.CreateAwardList(legionWelfareDTO.activeWalfare);
                this.mLWEG.onLegionWelfareChanged.Trigger(this);
            }
        }

        private IEnumerator<Yieldable> DoReceiveWelfare()
        {
            ServerResult result = mLWRS.ReceiveWelfare();
            yield return result;
            if (result.Succeed)
            {
            }
        }

        int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type)
        {
            if (type == FuncPromptType.LEGION_WELFARE)
            {
                // The cast is needed because GetFuncPromptValue is an explicit interface
                // implementation and can only be called through the interface.
                var provider = (FuncPromptProvider)this;
                // The two parts each return 0 or 1, so the combined count ranges from 0 to 2.
                return provider.GetFuncPromptValue(FuncPromptType.LEGION_ACTIVE_WELFARE) +
                       provider.GetFuncPromptValue(FuncPromptType.LEGION_DAILY_WELFARE);
            }
            if (type == FuncPromptType.LEGION_DAILY_WELFARE)
            {
                var dict = new Dictionary<string, object>();
                // Takes the first LEGION_WELFARE_OWNER model, or stays null if there is none.
                var welfareModel = default(LegionWelfareModel);
                foreach (var LegionWelfareModel in mIS.GetItemModels<LegionWelfareModel>(SGItemType.LEGION_WELFARE_OWNER))
                {
                    welfareModel = LegionWelfareModel;
                    break;
                }
                // The current welfare level is passed to the action check under the key "level".
                dict["level"] = Level;
                var result = mIS.TryToDoAction(LocalAction.LEGION_WELFARE_REWARD_NORMAL,welfareModel, dict);
                var demandResult = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                // Prompts only when the cost demand of the normal reward action is satisfied and
                // the daily claim has not yet been used, that is, while HasGainDaily is false.
                if (demandResult.Satisfied && !HasGainDaily)
                {
                    return 1;
                }
                return 0;
            }
            if (type == FuncPromptType.LEGION_ACTIVE_WELFARE)
            {
                // Returns 1 whenever the last refresh left claimable activity awards in
                // GainAwardList.
                if (GainAwardList.IsNotBlank())
                {
                    return 1;
                }
                return 0;
            }
            return 0;
        }
    }
}
