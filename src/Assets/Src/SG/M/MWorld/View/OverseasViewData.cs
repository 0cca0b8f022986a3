/*
 * Observable model of the world map. It tracks areas plus focus and own positions, and keeps three
 * collections: place view data keyed by map position, homelands, and travel routes keyed by item
 * ID. AddPlace picks a PlaceViewData subtype from the place type. RemovePlace and
 * RemoveTravelRoute dispose whatever they remove, and the Clear methods go through them, so every
 * dropped place or route is disposed.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using System;
    using global::System.Collections.Generic;
    using Assets.Src.Core.Framework;
    using FF.Event.Observable;
    using FF.Common;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.M.MPlayer.Domain;
    using Assets.Src.SG.Server.Enum;

    class OverseasViewData : ViewData
    {
        public OverseasViewData()
        {
        }

        public ObsVal<Area> GlobalArea { get; private set; }
        public ObsVal<Area> ValidArea { get; private set; }
        public ObsVal<Area> CurrArea { get; private set; }
        public ObsDictionary<Pos, PlaceViewData> PlaceDic { get; private set; }
        public ObsList<HomelandViewData> Homelands { get; private set; }
        public ObsDictionary<int, TravelRouteViewData> TravelRouteDic { get; private set; }

        public ObsVal<Pos> FocusPos { get; private set; }
        public ObsVal<Pos> SelfPos { get; private set; }
        public ObsVal<bool> CurrAreaDirty { get; private set; }
        public ObsSignal<Pos> OnFocus { get; private set; }
        public ObsVal<bool> Moving { get; private set; }

        public ObsVal<bool> IsShowSmallMap { get; private set; }
        public ObsVal<bool> ShowFocusEff { get; private set; }

        protected override void Init()
        {
            GlobalArea = NewVal(Area.Create(Pos.P0, 1, 1));
            ValidArea = NewVal(Area.Create(Pos.P0, 1, 1));
            CurrArea = NewVal(Area.Create(-Pos.P1, 1, 1));
            PlaceDic = NewDic<Pos, PlaceViewData>();
            Homelands = NewList<HomelandViewData>();
            TravelRouteDic = NewDic<int, TravelRouteViewData>();
            FocusPos = NewVal(Pos.Create(100, 100));
            SelfPos = NewVal(Pos.Create(100, 100));
            CurrAreaDirty = NewVal(false);
            OnFocus = NewSignal<Pos>();
            Moving = NewVal(false);

            IsShowSmallMap = NewVal(false);
            ShowFocusEff = NewVal(false);
        }

        public void AddPlace(Place place)
        {
            PlaceViewData vd = null;
            // Wasteland gets no view data, so no entry is stored for it. Types not listed fall
            // back to a plain PlaceViewData.
            switch (place.Type)
            {
                case PlaceType.WASTELAND:
                    break;
                case PlaceType.MINE:
                    vd = NewData<MinePlaceViewData>();
                    break;
                case PlaceType.CITY:
                    vd = NewData<CityPlaceViewData>();
                    break;
                case PlaceType.ORNAMENTAL:
                    vd = NewData<OrnamentalPlaceViewData>();
                    break;
                case PlaceType.CAPITAL:
                    vd = NewData<CapitalPlaceViewData>();
                    break;
                default:
                    vd = NewData<PlaceViewData>();
                    break;
            }

            if (vd == null)
            {
                return;
            }

            // Update runs before the entry is added, so the entry already holds the place's values
            // when it enters PlaceDic.
            vd.Update(place);
            PlaceDic.Add(place.Position, vd);
        }

        public void RemovePlace(Pos pos)
        {
            PlaceViewData vd;
            // A position with no entry is ignored.
            if(PlaceDic.TryGetValue(pos, out vd))
            {
                // The entry is removed from the dictionary before it is disposed, so no disposed
                // entry stays reachable through PlaceDic.
                PlaceDic.Remove(pos);
                vd.Dispose();
            }
        }

        public void ClearPlace()
        {
            // The keys are copied first because RemovePlace removes from the dictionary while the
            // loop runs.
            List<Pos> poss = new List<Pos>(PlaceDic.Keys);
            foreach(Pos pos in poss)
            {
                RemovePlace(pos);
            }
        }

        public void AddTravelRoute(QuestTask qt, Pos selfPos, Player player)
        {
            TravelRouteViewData vd = NewData<TravelRouteViewData>();
            // Fills the route from the task, own position and player, then its schedule from the
            // task's time trigger. The route's item ID becomes its key.
            vd.Update(qt, selfPos, player);
            vd.UpdateSchedule(qt.TimeTrigger);
            TravelRouteDic.Add((int)vd.ItemID, vd);
        }

        public void RemoveTravelRoute(int itemID)
        {
            TravelRouteViewData vd;
            if (TravelRouteDic.TryGetValue(itemID, out vd))
            {
                TravelRouteDic.Remove(itemID);
                vd.Dispose();
            }
        }

        public void ClearTravelRoute()
        {
            // Uses the same key snapshot as ClearPlace, since RemoveTravelRoute changes
            // TravelRouteDic.
            List<int> itemIDs = new List<int>(TravelRouteDic.Keys);
            foreach (int itemID in itemIDs)
            {
                RemoveTravelRoute(itemID);
            }
        }

        public FF.Common.Stream.Stream<HomelandViewData> GetHomelands(Pos pos)
        {
            // Returns every homeland whose area contains pos, which may be none or several.
            return this.Homelands.Stream().Filter(i => i.Area.Value.Contains(pos));
        }

        public Optional<HomelandViewData> GetHomeland(Nation nation)
        {
            // Returns the first homeland of the nation in insertion order, or an empty Optional if
            // there is none.
            return this.Homelands.Stream().Filter(i => i.Nation.Value == nation).GetFirst();
        }

        public void AddHomeland(Homeland homeland)
        {
            HomelandViewData vd = NewData<HomelandViewData>();
            vd.Update(homeland);

            // Nothing checks for an existing homeland of the same nation. If two are added,
            // GetHomeland returns the one added first.
            Homelands.Add(vd);
        }
    }
}
