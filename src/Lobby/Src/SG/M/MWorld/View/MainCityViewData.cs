/*
 * Holds the main city's display state. It keeps building view data keyed by building ID, live
 * soldier counts keyed by soldier item ID, the list of imperial award markers, the content
 * position, and signals for focusing a point and producing soldiers. Buildings must be added
 * before UpdateBuilding can change them. Soldier counts are created on first use.
 */
namespace Assets.Src.SG.M.MWorld
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MBarracks.Domain;
    using Assets.Src.SG.M.MBuilding.Domain;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MProduction.Domain;
    using FF.Common;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using global::System;
    using UnityEngine;

    internal class MainCityViewData : Assets.Src.Core.Framework.ViewData
    {
        public MainCityViewData()
        {
        }

        protected override void Init()
        {
            this.BuildingDic = this.NewDic<long, BuildingViewData>();
            this.SoldierNumDic = this.NewDic<int, ObsVal<int>>();
            this.OnFocus = this.NewSignal<Vector2>();
            this.ContentPos = this.NewVal<Pos>(Pos.P0);
            this.OnProduceSoldier = this.NewSignal<Producer>();
            this.ImperialAwards = this.NewData<Assets.Src.SG.M.MCommon.ScrollView.ListViewData<ImperialAwardItemViewData>>();
        }

        /// <summary>
        /// The building's ID is the key, so RemoveBuilding and UpdateBuilding find this entry by
        /// the same building ID.
        /// </summary>
        public void AddBuilding(Building building)
        {
            BuildingViewData viewData = this.NewData<BuildingViewData>();
            viewData.Update(building);
            this.BuildingDic.Add(building.ID, viewData);
        }

        public void RemoveBuilding(Building building)
        {
            this.BuildingDic.Remove(building.ID);
        }

        public void UpdateBuilding(Building building)
        {
            BuildingViewData data;
            // Updates for buildings that were never added, or were already removed, are ignored.
            if (this.BuildingDic.TryGetValue(building.ID, out data))
            {
                data.Update(building);
            }
        }

        public void UpdateSoldierNum(Soldier soldier)
        {
            ObsVal<int> val;
            // The first count for a soldier type creates its observable and adds it to the
            // dictionary. Later counts only set the value, so existing bindings to that entry keep
            // receiving changes.
            if (!this.SoldierNumDic.TryGetValue(soldier.ItemID, out val))
            {
                val = this.NewVal<int>(0);
                this.SoldierNumDic.Add(soldier.ItemID, val);
            }
            // The soldier number is narrowed to int by the cast before it is stored.
            val.Value = (int) soldier.Number;
        }

        public ObsDictionary<long, BuildingViewData> BuildingDic { get; private set; }

        public ObsDictionary<int, ObsVal<int>> SoldierNumDic { get; private set; }

        public Assets.Src.SG.M.MCommon.ScrollView.ListViewData<ImperialAwardItemViewData> ImperialAwards { get; private set; }

        public ObsSignal<Vector2> OnFocus { get; private set; }

        public ObsVal<Pos> ContentPos { get; private set; }

        public ObsSignal<Producer> OnProduceSoldier { get; private set; }
    }
}
