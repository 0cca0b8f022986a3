/*
 * Keeps the client's copy of legion technologies and of per-resource contribution counts, and
 * syncs both with the server. Service.Start builds the tech list from item models, indexes it by
 * item ID, sets the six contribution counters to zero and subscribes to the legion function-opened
 * event; Stop unsubscribes. GetTechInstitute and Contribute each run a coroutine job that waits
 * for a TechRemoteService call. On success, the job writes the returned levels, experience and
 * counts into the shared LegionTech objects and fires onLegionTechChanged so that presenters
 * redraw. GetTech and GetContributeNum read maps that Start fills, so Start must run before them.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MResources;

namespace Assets.Src.SG.M.MLegionTech
{
    class LegionTechService : Service
    {
        [Inject]
        private LegionEventGroup leg;

        [Inject]
        private SGViewFacade mViewFacade;

        [Inject]
        private ItemService mIS;
        [Inject]
        private TechRemoteService mTRS;

        [Inject]
        private LegionService mLS;

        [Inject]
        private ResourcesService mRS;

        [Inject]
        private LegionTechEventGroup mLTEG;

        /// <summary>
        /// LegionTech objects made once in Start; both coroutines change these same instances in
        /// place, so any presenter holding one sees the new Level and Exp.
        /// </summary>
        private IList<LegionTech> techList;
        /// <summary>
        /// Built from techList, so each value is the same object as the matching list entry.
        /// </summary>
        private IDictionary<int, LegionTech> techMap;
        /// <summary>
        /// Number of contributions made per resource type; set to zero in Start, overwritten by
        /// server records and raised by one after each successful contribution.
        /// </summary>
        private Dictionary<TechContributeType, int> contributeNumMap;

        public LegionTechService()
        {
        }

        /// <summary>
        /// Read through LegionService on every access, never cached here.
        /// </summary>
        public int LegionLevel
        {
            get
            {
                return mLS.Legion.Level;
            }
        }
        public long Constructions
        {
            get
            {
                return mLS.Legion.Constructions;
            }
        }
        /// <summary>
        /// The player's current CONTRIBUTIONS resource amount.
        /// </summary>
        public long Donate
        {
            get
            {
                return mRS.GetResource(ResourcesType.CONTRIBUTIONS).Number;
            }
        }

        public IList<LegionTech> TechList
        {
            get
            {
                return techList;
            }
        }

        public LegionTech GetTech(int itemID)
        {
            return techMap[itemID];
        }
        /// <summary>
        /// Dictionary indexer, so a type with no entry throws KeyNotFoundException; Start seeds all
        /// six types, so they are safe to read before the first sync.
        /// </summary>
        public int GetContributeNum(TechContributeType type)
        {
            return contributeNumMap[type];
        }

        /// <summary>
        /// Returns at once; the server result arrives later through onLegionTechChanged.
        /// </summary>
        public void GetTechInstitute()
        {
            JobCenter.Ins.RunJob(DoGetTechInstitute());
        }
        public void Contribute(int techItemID, TechContributeType contributeType)
        {
            JobCenter.Ins.RunJob(DoContribute(techItemID, contributeType));
        }
        private IEnumerator<Yieldable> DoContribute(int techItemID, TechContributeType contributeType)
        {
            ServerResult result = mTRS.Contribute(techItemID, (int)contributeType);

            // Suspends the job until the server call completes.
            yield return result;

            // On failure nothing is changed and no event fires.
            if (result.Succeed)
            {
                ContributeResultDTO cr = result.Response.GetBody<ContributeResultDTO>();

                mLS.UpdateLegion(cr.level, cr.constructions, cr.maxMemberNum);
                int donateNumBase = (int)Assets.Src.Core.Common.Local.Ins["LEGION_LEGIONTECHVIEW_DONATE_NUM"];
                // Uses the count from before the increment at the end of this block: with a count
                // of 2 and a base of 10, WeekContrs grows by 20.
                mLS.MySelf.WeekContrs += GetContributeNum(contributeType) * donateNumBase;
                // Only the tech named in the response is updated.
                LegionTech tech = GetTech(cr.tech.itemID);
                tech.Level = cr.tech.level;
                tech.Exp = cr.tech.exp;
                contributeNumMap[contributeType]++;

                mLTEG.onLegionTechChanged.Trigger(this);
            }
        }
        private IEnumerator<Yieldable> DoGetTechInstitute()
        {
            ServerResult result = mTRS.GetTechInstitute();

            yield return result;

            if (result.Succeed)
            {
                LegionTechOwnerDTO ltOwner = result.Response.GetBody<LegionTechOwnerDTO>();

                // The response carries no member cap, so the current MaxMemberNum is passed back
                // unchanged.
                mLS.UpdateLegion(ltOwner.level, ltOwner.constructions, mLS.Legion.MaxMemberNum);

                // Techs missing from the response keep their earlier values.
                foreach (LegionTechDTO dto in ltOwner.techList.teches)
                {
                    LegionTech tech = GetTech(dto.itemID);
                    tech.Level = dto.level;
                    tech.Exp = dto.exp;
                }
                // With no records, the counters keep whatever values they already had.
                if (ltOwner.contributeRecords.IsNotNull() && ltOwner.contributeRecords.contributeRecords.IsNotBlank())
                {
                    foreach (ContributeRecordDTO recordDTO in ltOwner.contributeRecords.contributeRecords)
                    {
                        // Server times replace the local count; types with no record are left as
                        // they are.
                        contributeNumMap[(TechContributeType)recordDTO.contributeType] = recordDTO.times;
                    }
                }

                mLTEG.onLegionTechChanged.Trigger(this);
            }
        }

        /// <summary>
        /// Runs entirely before its first yield; the yield break ends it without waiting.
        /// </summary>
        IEnumerator<Yieldable> Service.Start()
        {
            techList = mIS.GetItemModels<LegionTechModel>(SGItemType.LEGION_TECH).Stream().Map<LegionTech>(delegate (LegionTechModel model)
            {
                return new LegionTech(model);
            }).ToList<LegionTech>();

            techMap = techList.Stream().ToDic(delegate (LegionTech tech)
            {
                return tech.ItemID;
            });

            // Removed again in Service.Stop.
            leg.onLegionFuncOpend.AddHandler(LegionFuncOpendHandler);

            // Seeding every type keeps GetContributeNum from throwing before the first server
            // sync.
            contributeNumMap = new Dictionary<TechContributeType, int>();
            contributeNumMap[TechContributeType.FOOD] = 0;
            contributeNumMap[TechContributeType.GOLD] = 0;
            contributeNumMap[TechContributeType.IRON] = 0;
            contributeNumMap[TechContributeType.SILVER] = 0;
            contributeNumMap[TechContributeType.SYCEE] = 0;
            contributeNumMap[TechContributeType.WOOD] = 0;

            yield break;
        }

        void Service.Stop()
        {
            leg.onLegionFuncOpend.RemoveHandler(LegionFuncOpendHandler);
        }

        /// <summary>
        /// Only a funcItemID of 0 opens the tech view; any other ID is ignored.
        /// </summary>
        private void LegionFuncOpendHandler(object sender, int funcItemID)
        {
            if (funcItemID == 0)
            {
                mViewFacade.OpenLegionTech();
            }
        }
    }
}
