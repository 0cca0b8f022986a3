/*
 * Keeps the client-side ranking state for each rank type and fetches it from the remote rank
 * service. Ranks, peak-data summaries and activity reward entries live in keyed data sets that are
 * created on Start and cleared on Stop, and the rank and reward entries are created lazily on
 * first access by type. Remote calls run as jobs or callbacks. On success they update the cached
 * data and raise an event from the injected event group so views redraw; failed calls leave the
 * cache as it was. Rank and award models are read once from the item service and cached in
 * dictionaries.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Assets.Src.SG.M.MRank
{
    class RankService : Service
    {
        [Inject]
        RankRemoteService mRankRS;
        [Inject]
        ItemService mItemService;
        [Inject]
        RankEventGroup mEventGroup;
        [Inject]
        SGViewFacade ViewFacade;
        [Inject]
        PlayerService mPlayerService;
        IEnumerator<Yieldable> Service.Start()
        {
            rankSet = new DataSet<SGRankType, Rank>();
            peakednessDataRank = new DataSet<SGRankType, PeakednessDataRank>();
            activityRankRewardMap = new DataSet<SGRankType, ActivityRankReward>();
            yield break;
        }
        void Service.Stop()
        {
            rankSet.Clear();
            peakednessDataRank.Clear();
            activityRankRewardMap.Clear();
        }
        /// <summary>
        /// Parsed once from the comma-separated localized list and reused on later calls.
        /// </summary>
        IList<SGRankType> typeList;
        public IList<SGRankType> GetRankTypeList()
        {
            if (typeList.IsBlank())
            {
                typeList = ((string)Local.Ins["RANK_VIEW_RANK_TYPE_LIST"]).ToEnums<SGRankType>(',').ToList();
            }
            return typeList;
        }
        /// <summary>
        /// Built on first use from all RANK item models.
        /// </summary>
        Dictionary<SGRankType, RankModel> modelMap;
        public IList<PeakednessDataRank> GetPeakednessDataRankList()
        {
            return this.peakednessDataRank.Stream.ToList();
        }
        DataSet<SGRankType, PeakednessDataRank> peakednessDataRank;
        DataSet<SGRankType, Rank> rankSet;
        /// <summary>
        /// Creates an empty Rank from the type's model the first time a type is requested, so later
        /// calls return the same cached instance.
        /// </summary>
        public Rank GetRank(SGRankType type)
        {
            if (!rankSet.HasData(type))
            {
                rankSet.AddData(new Rank(GetRankModel(type)));
            }
            return rankSet.GetData(type);
        }
        public void ClearRank(SGRankType type)
        {
            GetRank(type).Clear();
        }
        /// <summary>
        /// Requests the rank's next page using the model's page size; the reply merges into the
        /// cached Rank through HandleRankListDTO.
        /// </summary>
        public void GetRankInfo(SGRankType type)
        {
            JobCenter.Ins.RunJob(DoGetRankList(type, GetRank(type).NextPage, GetRankModel(type).PageSize));
        }
        IEnumerator<Yieldable> DoGetRankList(SGRankType type, int pageNum, int pageSize)
        {
            var result = mRankRS.GetRankList((int)type, pageNum, pageSize);
            yield return result;
            if (result.Succeed)
            {
                HandleRankListDTO(type, result.Response.GetBody<RankListDTO>());
            }
        }
        /// <summary>
        /// Shared by regular and activity ranks. It updates the cached rank first, then raises
        /// OnRankChange, so handlers see the new data.
        /// </summary>
        void HandleRankListDTO(SGRankType type, RankListDTO dto)
        {
            GetRank(type).Update(dto);
            mEventGroup.OnRankChange.Trigger(this, type);
        }
        Dictionary<RankAwardType, IList<RankAwardModel>> awardModelListMap;
        /// <summary>
        /// When two models share a RankType, the later one wins. A type with no model makes the
        /// dictionary lookup throw KeyNotFoundException.
        /// </summary>
        public RankModel GetRankModel(SGRankType type)
        {
            if (modelMap.IsBlank())
            {
                modelMap = new Dictionary<SGRankType, RankModel>();
                var models = mItemService.GetItemModels<RankModel>(SGItemType.RANK);
                foreach (var model in models)
                {
                    modelMap[model.RankType] = model;
                }
            }
            return modelMap[type];
        }
        /// <summary>
        /// Models are grouped by AwardType on the first call. An unknown type gets an empty list
        /// stored and returned, so the result is never null.
        /// </summary>
        public IList<RankAwardModel> GetRankAwardModelList(RankAwardType type)
        {
            if (awardModelListMap.IsBlank())
            {
                awardModelListMap = new Dictionary<RankAwardType, IList<RankAwardModel>>();
                mItemService.GetItemModels<RankAwardModel>(SGItemType.RANK_AWARD).Stream().ForEach(model => {
                    if (!awardModelListMap.ContainsKey(model.AwardType))
                    {
                        awardModelListMap.Add(model.AwardType, new List<RankAwardModel>());
                    }
                    awardModelListMap.Get(model.AwardType).Add(model);
                });

            }
            if (!awardModelListMap.ContainsKey(type))
            {
                awardModelListMap.Add(type, new List<RankAwardModel>());
            }
            return awardModelListMap[type];
        }

        public void GetPeakednessRankList()
        {
            JobCenter.Ins.RunJob(DoGetPeakednessRankList());
        }

        IEnumerator<Yieldable> DoGetPeakednessRankList()
        {
            var result = mRankRS.GetPeakednessRankList();
            yield return result;
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<PeakednessDataListDTO>();
                // Entries whose top data is empty are skipped, and the change event fires once
                // after all remaining entries are stored.
                dto.dataList.Stream().Filter(dto1=>!dto1.topData.empty).ForEach(dto1 => SetPeakednessData(dto1));
                mEventGroup.OnPeakednesDataChanged.Trigger(this);
            }
        }

        void SetPeakednessData(PeakednessDataDTO dto)
        {
            var peakednessDataRank = new PeakednessDataRank();
            peakednessDataRank.SetRankType((SGRankType)dto.rankType);
            peakednessDataRank.SetOwnEmpty(dto.ownData.empty);
            peakednessDataRank.SetOwnNum(dto.ownData.num);
            peakednessDataRank.SetRank(dto.ownData.rank);
            peakednessDataRank.SetTopEmpty(dto.topData.empty);
            peakednessDataRank.SetTopNum(dto.topData.num);
            peakednessDataRank.SetPlayerName(dto.topData.playerName);
            // GetRank here may create an empty Rank for this type if none was cached yet.
            peakednessDataRank.SetTitle(this.GetRank((SGRankType)dto.rankType).Model.Name);
            peakednessDataRank.SetRankTypeTip(this.GetRank((SGRankType)dto.rankType).Model.RankTypeTip);
            this.peakednessDataRank.AddData(peakednessDataRank);
        }

        public void SharePeakednessRank(int typeID, int channelID)
        {
            JobCenter.Ins.RunJob(DoSharePeakednessRank(typeID,channelID));
        }

        IEnumerator<Yieldable> DoSharePeakednessRank(int typeID, int channelID)
        {
            var result = mRankRS.SharePeakednessRankList(typeID, channelID);
            yield return result;
            if (result.Succeed)
            {
            } 
        }

        DataSet<SGRankType, ActivityRankReward> activityRankRewardMap;

        public ActivityRankReward GetActivityRankReward(SGRankType type)
        {
            if (!HasActivityRankReward(type))
            {
                activityRankRewardMap.AddData(new ActivityRankReward(type));
            }
            return activityRankRewardMap.GetData(type);
        }

        public bool HasActivityRankReward(SGRankType type)
        {
            return activityRankRewardMap.HasData(type);
        }

        /// <summary>
        /// Checks HasActivityRankReward first, so asking does not create an entry the way
        /// GetActivityRankReward would.
        /// </summary>
        public bool CanGainPeriodRankReward(SGRankType type)
        {
            return HasActivityRankReward(type) && GetActivityRankReward(type).CanGain;
        }


        public void GetActivityRankInfo(int activityRankID, SGRankType type)
        {
            mRankRS.GetActivityRankList(activityRankID, GetRank(type).NextPage, GetRankModel(type).PageSize)
                .SetCallback(result=> {
                    if (result.Succeed)
                    {
                        var dto = result.Response.GetBody<ActivityRankListDTO>();
                        HandleRankListDTO(type, dto.rankList);
                        // The reward is claimable only when it was not already taken, the server
                        // allows it, and the local player appears among the rank entries loaded so
                        // far.
                        GetActivityRankReward(type).CanGain = !dto.gainedRankAward && dto.canGainRankAward && GetRank(type).Stream.MatchAny(i=>i.PlayerID==mPlayerService.Player.PlayerID);
                    }
                });
        }

        public void GetActivityRankRewardInfo(int activityRankID, SGRankType type)
        {
            // Awards are fetched only while the cached entry is empty, so later calls reuse the
            // first reply.
            if (GetActivityRankReward(type).IsEmpty)
            {
                mRankRS.GetActivityRankListAward(activityRankID)
                    .SetCallback(result => {
                        if (result.Succeed)
                        {
                            var dto = result.Response.GetBody<ActivityRankAwardListDTO>();
                            // The award lists and item IDs are built from the same award list in
                            // the same order, so position i in one matches position i in the
                            // other.
                            GetActivityRankReward(type).Update(dto.awardList.Stream().Map(i => mItemService.CreateAwardList(i.award)).ToList(), dto.awardList.Stream().Map(i => i.itemID).ToList());
                            mEventGroup.OnActivityRankChange.Trigger(this, type);
                        }
                    });
            }
        }

        public void GainActivityRankReward(int activityRankID, SGRankType type)
        {
            // Requires both a claimable reward and an entry for the player, because the award is
            // chosen from the player's rank.
            if(GetActivityRankReward(type).CanGain && GetRank(type).IsInRank())
            { 
                // The player's rank is passed as a zero-based position: rank 1 gives 0 and rank 3
                // gives 2.
                mRankRS.GainActivityRankReward(activityRankID, GetActivityRankReward(type).GetAwardID(GetRank(type).MyRank().Rank - 1))
                    .SetCallback(result => {
                        if (result.Succeed)
                        {
                            // Cleared on success so that a second claim is refused locally until
                            // activity info sets the flag again.
                            GetActivityRankReward(type).CanGain = false;
                            mEventGroup.OnActivityRankChange.Trigger(this, type);
                            ViewFacade.OpenPrompt(CommonExtensions.GetLan("COMMON_GAIN_REWARD_SUCCESS_PROMPT"));
                        }
                    });
            }
        }
    }
}
