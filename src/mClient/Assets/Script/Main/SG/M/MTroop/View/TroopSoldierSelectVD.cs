/*
 * Holds the observable state of the soldier picker popup: a title, a selection count text, a
 * slider, a list of selectable fighters and button labels. The fighter list is rebuilt from domain
 * Fighter objects through a caller-supplied fill action, and single entries can be dropped by item
 * ID.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MFighter.Domain;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopSoldierSelectVD : ViewData
    {
        public TroopSoldierSelectVD ()
        {
        }
        
        protected override void Init ()
        {
            Title = NewVal<string> (CommonExtensions.GetLan ("TROOP_SELECT_SOLIDER_TITLE"));
            // Starts empty and is not filled by this class.
            SelectNumDesc= NewVal<string> (string.Empty);
            FighterList = NewData<ListViewData<TroopFighterSelectItemVD>> ();
            SliderViewData = NewData<HSliderViewData> ();
            HasSelectSoldier = NewVal<bool> (false);   
            OutFormBtnText = NewVal<string> (CommonExtensions.GetLan ("COMMON_CANCEL_BTN"));
            SureBtnText = NewVal<string>(CommonExtensions.GetLan ("TROOP_SURE_BTN_TEXT"));
            ShowSoldier = NewVal<bool> (false);
        }
        
        public ObsVal<string> Title { get; private set; }
        
        public ObsVal<string> SelectNumDesc { get; private set; }
        
        public    HSliderViewData SliderViewData { get; private set; }
        
        public    ListViewData<TroopFighterSelectItemVD> FighterList { get; private set; }     
        
        public    ObsVal<bool> HasSelectSoldier { get; private set; }   
        
        public    ObsVal<string> OutFormBtnText { get; private set; } 

        public    ObsVal<string> SureBtnText { get; private set; } 
        
        public    ObsVal<bool> ShowSoldier { get; private set; }
        
        /// <summary>
        /// RefreshDataList takes the Fighter list together with updateAction, which copies each
        /// Fighter into a TroopFighterSelectItemVD.
        /// </summary>
        public    void    UpdateFightList(global::System.Collections.Generic.IList<Fighter> list, Action<TroopFighterSelectItemVD, Fighter> updateAction)
        {
            FighterList.RefreshDataList<Fighter>(list, updateAction);
        }

        public void RemoveFighter(int itemID)
        {
            var list = FighterList.DataList;
            // ItemID is cast to int before comparing, so the match is on the integer value of the
            // item's ID.
            int index = list.SearchIndex(vd => (int)vd.ItemID == itemID);
            // -1 means no item matched, and the list is left unchanged. Otherwise exactly one
            // entry is removed, the one at the returned index.
            if (index != -1)
            {
                list.RemoveAt(index);
            }
        }
    }
}
