/*
 * On start, the service registers itself as the function-prompt provider for four troop prompt
 * types and loads a per-job table of unrepaired-percentage descriptions from a language string.
 * Prompt counts are computed on demand from the injected equip, world and barracks services, with
 * TROOP being the sum of the other three. Repair requests are passed to the soldier remote service
 * inside a job run through JobCenter. GetUnRepairPercentDesc depends on Start having run, because
 * the map is created there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MHome;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MTroop.Domain;
using UnityEngine;
using EventGroup = Assets.Src.Core.Framework.EventGroup;
using Service = Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MWorld;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MTroop
{
    class TroopService : Assets.Src.Core.Framework.Service, FuncPromptProvider
    {
        /// <summary>
        /// 兵种服务
        /// </summary>
        [Inject(false)] private Service.SoldierRemoteService mSoldierService;

        [Inject(false)] private MBarracks.BarracksService mBarracksService;

        [Inject(false)] private MWorld.WorldService mWorldService;
        [Inject(false)] private MEquip.EquipService mEquipService;

        /// <summary>
        /// 已激活部队人员数量(上限值)
        /// </summary>
        private int mFighterTotalNum;

        /// <summary>
        /// 部队未修复百分比Key-部队的类型
        /// </summary>
        private IDictionary<TroopsJob, TroopUnRepair> mTroopsUnRepairMap;

        IEnumerator<Yieldable> Assets.Src.Core.Framework.Service.Start()
        {
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.TROOP, FuncPromptType.TROOP_EQUIP,
                FuncPromptType.TROOP_QUEST_TASK,FuncPromptType.TROOP_REPAIR);
            mTroopsUnRepairMap = new Dictionary<TroopsJob, TroopUnRepair>();
            // The language value is a list of JSON objects separated by '|'. Each is parsed into a
            // TroopUnRepair and keyed by its job, so two entries with the same job make
            // Dictionary.Add throw during Start.
            CommonExtensions.GetLan("TROOP_UN_REPAIR_LIST").Split('|').Stream().ForEach(i =>
            {
                var data = JsonUtility.FromJson<TroopUnRepair>(i);
                mTroopsUnRepairMap.Add(data.TroopsJob,data);
            });
            yield break;
        }

        void Assets.Src.Core.Framework.Service.Stop()
        {
        }

        public string GetUnRepairPercentDesc(TroopsJob job)
        {
           // Uses the indexer, so a job missing from the loaded list throws KeyNotFoundException
           // instead of returning an empty description.
           return mTroopsUnRepairMap[job].PercentDesc;
        }

        public void RepairDamagedSolder(string soldierIDs, int actionTypeID)
        {
            // Returns at once; the remote call runs later as a job, and its result is not read
            // here.
            JobCenter.Ins.RunJob(DoRepairDamagedSolder(soldierIDs, actionTypeID));
        }

        private IEnumerator<Yieldable> DoRepairDamagedSolder(string soldierIDs, int actionTypeID)
        {
            var result = mSoldierService.RepairDamagedSolder(soldierIDs, actionTypeID);
            // Yielding the result keeps the job running until the remote call's Yieldable
            // completes.
            yield return result;
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            // Example: 2 equips, 1 finished MINE quest and 3 damaged soldiers give TROOP a value
            // of 6, the sum of the three single-source branches below.
            if (type == FuncPromptType.TROOP)
            {
                return mEquipService.GetEquipNum() +
              mWorldService.GetInitiativeQTs().Filter(i => i.TaskType == QuestType.MINE && i.IsDone).Count()+mBarracksService.CountDamageSoldier();

            }

            if (type == FuncPromptType.TROOP_EQUIP)
            {
                return mEquipService.GetEquipNum();
            }

            if (type == FuncPromptType.TROOP_QUEST_TASK)
            {
                return mWorldService.GetInitiativeQTs()
                    .Filter(i => i.TaskType == QuestType.MINE && i.IsDone).Count();
            }

            if (type == FuncPromptType.TROOP_REPAIR)
            {
                return mBarracksService.CountDamageSoldier();
            }

            // Any other prompt type reports 0.
            return 0;
        }
    }
}
