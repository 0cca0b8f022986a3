/*
 * Keeps the client-side set of academy technologies and tells listeners when it changes. DoStart
 * creates the DataSet, makes entering an ACADEMY building open the academy view, and subscribes to
 * pushed ScienceDTO updates; DoStop removes the building-entry handler. GetTechListInfo runs a job
 * that fetches the full science list, merges it into the set and raises OnTechListChanged. A
 * pushed single-technology update refreshes an existing entry, raises OnTechLevelUp if its level
 * rose, and then raises OnTechListChanged. techSet is null until DoStart has run, so every lookup
 * and merge depends on the service having started.
 */
using System;
using System.Collections.Generic;

using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MAcademe {
    internal class AcademeService : PushReceiverService {
        [Inject(false)] private ItemService mItemService;
        [Inject(false)] private ScienceRemoteService mScienceRemoteService;
        [Inject(false)] private AcademeEventGroup mAcademeEventGroup;
        [Inject(false)] private BuildingEventGroup mBuildingEventGroup;
        [Inject(false)] private SystemEventGroup mSystemEventGroup;
        [Inject(false)] private SGViewFacade mSGViewFacade;

        private DataSet<int, AcademeTechnology> techSet;

        public AcademeService() { }
        
        private void EntryAcademe(Building building) {
            mSGViewFacade.OpenAcademe(building);
        }

        public void GetTechListInfo() {
            // Only schedules the job; the list is not loaded when this returns, so callers should
            // react to OnTechListChanged.
            JobCenter.Ins.RunJob(DoGetInfo());
        }

        // 获取所有科技列表
        private IEnumerator<Yieldable> DoGetInfo() {
            var result = mScienceRemoteService.GetScienceList();
            // Yielding suspends the job until the remote call completes, after which
            // result.Response can be read.
            yield return result;
            var response = result.Response;
            // On a failed response nothing is merged and no event fires.
            if (response.Succeed) {
                HandleScienceList(response.GetBody<ScienceListDTO>());
                mAcademeEventGroup.OnTechListChanged.Trigger(this);
            }
        }

        private void HandleScienceList(ScienceListDTO dto) {
            // Passes CreateTech and UpdateTech to the DataSet as the factory and updater callbacks
            // for each ScienceDTO in the list.
            techSet.Update(dto.sciences, CreateTech, UpdateTech);
        }

        private AcademeTechnology CreateTech(ScienceDTO dto) {
            // Each new technology is paired with its static model, looked up by itemID through
            // ItemService.
            return new AcademeTechnology(dto, GetModel(dto.itemID));
        }

        private void UpdateTech(AcademeTechnology tech, ScienceDTO dto) {
            tech.Update(dto);
        }

        #region 外部服务

        // 根据itemID获取科技模型
        public AcademeTechnology GetTech(int itemID) {
            return techSet.GetData(itemID);
        }

        // 获取科技流
        public Stream<AcademeTechnology> TechStream {
            // 默认排序规则,根据科技的openLevel
            get { return techSet.Stream.Sort((a, b) => a.Model.OpenLevel - b.Model.OpenLevel); }
        }

        private void HandleScienceDTO(ScienceDTO dto) {
            // A push for a technology not yet in the set is not added here, but OnTechListChanged
            // still fires below.
            if (GetTech(dto.itemID).IsNotNull()) {
                // This comparison must run before Update overwrites Level: with stored level 2 and
                // pushed level 3, OnTechLevelUp fires and then Level becomes 3.
                if (GetTech(dto.itemID).Level < dto.level)
                    mAcademeEventGroup.OnTechLevelUp.Trigger(this);
                GetTech(dto.itemID).Update(dto);
            }
            mAcademeEventGroup.OnTechListChanged.Trigger(this);
        }
        
        protected override IEnumerator<Yieldable> DoStart() {
            techSet = new DataSet<int, AcademeTechnology>();
            // The filter limits the handler to buildings whose type is ACADEMY.
            mBuildingEventGroup.onEntry.AddHandler(EntryAcademe)
                .Filter(b => b.TypeModel.Type == BuildingType.ACADEMY);
            AddOnPush<ScienceDTO>(HandleScienceDTO);
            // Setup is synchronous; the job finishes without waiting on anything.
            yield break;
        }

        public AcademeTechnologyModel GetModel(int itemID) {
            return mItemService.GetItemModel<AcademeTechnologyModel>(itemID);
        }
        #endregion

        protected override void DoStop() {
            // Undoes the building-entry subscription made in DoStart.
            mBuildingEventGroup.onEntry.RemoveHandler(EntryAcademe);
        }
    }
}
