/*
 * Watches building entry events and reacts only to parade-ground buildings. For such a building it
 * records the building model's producer ID and asks the view facade to open the parade-ground view
 * for that building. The entry handler is attached in Start and detached in Stop, so it fires only
 * between those two calls. The injected members are filled by the injection framework rather than
 * set in this class.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MParadeGround
{
    /// <summary>
    /// 校场
    /// </summary>
    class ParadeGroundService : MCommon.Base.BasicService
    {
        [Inject(false)]
        private BuildingEventGroup mBEG;
        [Inject(false)]
        private ProductionEventGroup mPEG;

        [Inject(false)]
        private SGViewFacade mViewFacade;

        [Inject(false)]
        private BarracksService mBarracksService;

        protected override IEnumerator<Yieldable> Start()
        {
            // Subscribing is the only start-up work; the coroutine ends right after it without
            // waiting on anything.
            mBEG.onEntry.AddHandler(OnEntryBuildingHandler);
            yield break;
        }

        protected override void Stop()
        {
            // Removes the same method group that Start added, so no building entry reaches this
            // service once it is stopped.
            mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
        }

        private void OnEntryBuildingHandler(Building building)
        {
            // Entries into every other building type are ignored here.
            if (building.TypeModel.Type == BuildingType.PARADE_GROUND)
            {
                mProducerItemID = building.Model.ProducerID;
                mViewFacade.OpenParadeGround(building, 0);
            }
        }

        private int mProducerItemID;
        private void OnNumberChangedHadler(Producer producer, ProduceTask task, int number, int localNumber)
        {
        }
    }
}
