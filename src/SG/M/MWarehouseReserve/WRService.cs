/*
 * Keeps the warehouse's list of resources, in the order set by the comma-separated language entry
 * WAREHOUSE_SHOW_RES_LIST, and recomputes each resource's protected amount and production.
 * Service.Start builds the list from ResourcesService and registers a boot-finish handler that
 * runs RefreshResCapacity as a job. GetWarehouseResList fetches every listed resource again before
 * it returns the same list. Start must run before either method, because both methods use
 * mWarehouseResList.
 */
namespace Assets.Src.SG.M.MWarehouseReserve
{
    using global::System;
    using global::System.Collections.Generic;
    using FF.Event;
    using FF.Worker;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.M.MResources.Domain;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using FF.IOC.Injection;
    using UnityEngine;
    using Yieldable = global::FF.Worker.Yieldable;

    internal class WRService : Service
    {
        [Inject(false)] private ResourcesService mResourcesService;
        [Inject(false)] private SystemEventGroup mSEG;
        [Inject(false)] private PlayerService mPlayerService;

        /// <summary>
        /// Built once in Start. Entries are later replaced in place, so the order always follows
        /// the language entry.
        /// </summary>
        private IList<Resource> mWarehouseResList;
        public WRService()
        {
        }

        public IList<Resource> GetWarehouseResList()
        {
            CommonExtensions.GetLan("WAREHOUSE_SHOW_RES_LIST").SplitByChar(',').Stream().ForEach(i =>
            {
                ResourcesType resType = i.ToEnum<ResourcesType>();
                Resource res = mResourcesService.GetResource(resType);
                // SearchIndex gives -1 when no entry has this type. In that case the fetched
                // resource is dropped, not appended, so the list never grows after Start.
                int index = mWarehouseResList.SearchIndex(r => r.Model.Type == resType);
                if (index != -1)
                {
                    mWarehouseResList[index] = res;
                }
            });
            return mWarehouseResList;
        }

        IEnumerator<Yieldable> Service.Start()
        {
            mWarehouseResList = new List<Resource>();
            // Each name in the entry must match a ResourcesType member for ToEnum to convert it.
            CommonExtensions.GetLan("WAREHOUSE_SHOW_RES_LIST").SplitByChar(',')
                .Stream().ForEach(i => mWarehouseResList.Add(mResourcesService.GetResource(i.ToEnum<ResourcesType>())));
            mSEG.onBootFinish.AddHandler((() =>
            {
                CommonExtensions.RunAsJob(RefreshResCapacity());
            }), 0, true);
            yield break;
        }

        void Service.Stop()
        {
        }

        public IEnumerator<Yieldable> RefreshResCapacity()
        {
            yield return Jobs.Transfer("ASSISTANT");
            int resProtectNum = mPlayerService.Player.GetFinalCapacity(CapacityType.RES_PROTECT_NUM);
            mWarehouseResList.Stream().ForEach(i =>
            {
                i.Inner.UpdateProtectNum(resProtectNum);
                // The capacity type is looked up by name. For example, a resource type named FOOD
                // maps to CapacityType.FOOD_OUTPUT, so each listed type needs a matching "_OUTPUT"
                // member.
                CapacityType type = (i.Model.Type.GetName() + "_OUTPUT").ToEnum<CapacityType>();
                int addNum = mPlayerService.Player.GetFinalCapacity(type, (int)i.BasicProduceNum);
                // BasicProduceNum is the base value for GetFinalCapacity, and the result is
                // multiplied by 60 before it is stored. For example, 5 becomes 300.
                i.Inner.UpdateProduceNum(addNum * 60);
            });
            yield return Jobs.TransferEnd();
        }
    }
}
