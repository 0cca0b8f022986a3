/*
 * Loads the grand council entries from a localized JSON list at start and indexes them by entry
 * type and by function prompt type. Open checks and prompt counts are answered from those indexes.
 * Start fills the indexes before registering as a prompt provider and listening for building
 * entry; Stop clears them and unsubscribes. Entering a grand council building opens its view.
 */
namespace Assets.Src.SG.M.MGrandCouncil
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MBuilding;
    using Assets.Src.SG.M.MBuilding.Domain;
    using Assets.Src.SG.M.MCommon.FuncPrompt;
    using Assets.Src.SG.M.MGrandCouncil.Domain;
    using Assets.Src.SG.M.MLegion;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.Server.Enum;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System.Collections.Generic;
    using UnityEngine;

    class GrandCouncilService : Service,FuncPromptProvider
    {
        [Inject(false)]
        private BuildingEventGroup mBEG;
        [Inject(false)]
        private SGViewFacade mViewFacade;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private LegionService mLegionService;
        /// <summary>
        /// The list and both maps hold the same entries. They are filled together in InitEntry and
        /// cleared together in Stop.
        /// </summary>
        private IList<GrandCouncilEntry> mEntryList = new List<GrandCouncilEntry>();
        private IDictionary<GrandCouncilEntryType, GrandCouncilEntry> mEntryMap = new Dictionary<GrandCouncilEntryType, GrandCouncilEntry>();
        private IDictionary<FuncPromptType, GrandCouncilEntry> mEntryFuncPromptTypeMap = new Dictionary<FuncPromptType, GrandCouncilEntry>();

        public IList<GrandCouncilEntry> GetEntryList()
        {
            return this.mEntryList;
        }

        public GrandCouncilEntry GetEntry(GrandCouncilEntryType type)
        {
            // Throws KeyNotFoundException for a type with no entry, as does the overload below.
            return this.mEntryMap[type];
        }
        public GrandCouncilEntry GetEntry(FuncPromptType type)
        {
            return this.mEntryFuncPromptTypeMap[type];
        }

        public bool IsOpen(GrandCouncilEntryType type)
        {
            // The legion campaign opens by legion membership alone, whatever the player level.
            // Every other type opens at its OpenLevel.
            if (type == GrandCouncilEntryType.LEGION_CAMPAIGN)
                return this.mLegionService.HasLegion;
            else
                return this.mPlayerService.Player.Level >= this.GetEntry(type).OpenLevel;
        }

        //已达到开启等级
        public bool IsMatchOpenLevel(GrandCouncilEntryType type)
        {
            return this.mPlayerService.Player.Level >= this.GetEntry(type).OpenLevel;
        }

        IEnumerator<Yieldable> Service.Start()
        {
            // Entries must be loaded before registering, because GetFuncPromptValue looks them up
            // by prompt type.
            this.InitEntry();
            //监听功能提示
            FuncPromptService.Ins
                .RegisterProvider(this, FuncPromptType.GRAND_COUNCIL_ENTRY_NUM,
                FuncPromptType.LEGION_CAMPAIGN_CHALLANGE_TIMES, 
                FuncPromptType.EQUIP_EXPEDITION_TIMES, 
                FuncPromptType.COLISEUM_CHALLENGE_TIMES,
                FuncPromptType.ESCORT_TIMES);
            this.mBEG.onEntry.AddHandler(this.OnEntryBuildingHandler);
            yield break;
        }

        void Service.Stop()
        {
            this.mEntryFuncPromptTypeMap.Clear();
            this.mEntryList.Clear();
            this.mEntryMap.Clear();
            this.mBEG.onEntry.RemoveHandler(this.OnEntryBuildingHandler);
        }

        private void InitEntry()
        {
            // The localized value holds JSON objects separated by '|', and each piece is parsed
            // into a GrandCouncilEntry. A '|' inside an object's own text would split that object
            // and break parsing.
            Assets.Src.Core.Common.Local.Ins["GRAND_COUNCIL_ENTRY_LIST"].Value
                .Split('|')
                .Stream()
                .ForEach(i =>
            {
                var entry = JsonUtility.FromJson<GrandCouncilEntry>(i);
                this.mEntryList.Add(entry);
                // Dictionary.Add throws on a repeated key, so entry types and prompt types must
                // each be unique across the list.
                this.mEntryMap.Add(entry.EntryType, entry);
                this.mEntryFuncPromptTypeMap.Add(entry.FuncPromptType, entry);
            });

            this.mEntryList.Stream().Sort(this.CompareByOpenLevel);
        }

        private int CompareByOpenLevel(GrandCouncilEntry a, GrandCouncilEntry b)
        {
            // Orders by ascending open level. For example, a at 10 and b at 25 gives -15, so a
            // comes first.
            return a.OpenLevel - b.OpenLevel;
        }

        private void OnEntryBuildingHandler(Building building)
        {
            if (building.TypeModel.Type == BuildingType.GRAND_COUNCIL)
            {
                this.mViewFacade.OpenGrandCouncil(building);
            }
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            if (type == FuncPromptType.GRAND_COUNCIL_ENTRY_NUM)
            {
                // The entry-count prompt is built through FuncPromptService from five other prompt
                // types, including GENERAL_BOX, which this service does not register.
                return (int)FuncPromptService.Ins.GetValue(
                    FuncPromptType.COLISEUM_CHALLENGE_TIMES,
                    FuncPromptType.EQUIP_EXPEDITION_TIMES,
                    FuncPromptType.LEGION_CAMPAIGN_CHALLANGE_TIMES,
                    FuncPromptType.GENERAL_BOX,
                    FuncPromptType.ESCORT_TIMES);
            }
            else
            {
                // Any other registered type must map to an entry. If that entry is open, the
                // result is GetResourceNum for its cost resource; otherwise it is 0.
                var entry = this.GetEntry(type);

                if (IsOpen(entry.EntryType))
                {
                    return (int)this.mResService.GetResourceNum(entry.ResCostType);
                }
                else
                    return 0;
            }
        }
    }
}
