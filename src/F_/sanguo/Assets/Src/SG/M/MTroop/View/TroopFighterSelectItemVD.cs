/*
 * Holds the observable state for one entry in the troop fighter selection list and fills it from a
 * Fighter in UpdateFighter. General fighters get a portrait icon, a star display, a nation icon, a
 * level-tagged coloured name and a skill grid. Soldier fighters instead get a row of repeated
 * ready images. The counts CurrSelectNum and RemainFighterNum are not set here.
 * TroopFighterSelectPresenter writes them right after it calls UpdateFighter.
 */
using System;
using UnityEngine;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.StarList;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopFighterSelectItemVD : ViewData
    {
        public TroopFighterSelectItemVD() { }
        protected override void Init()
        {
            ItemID = NewVal(0);
            Name = NewVal("");
            RemainFighterNumText = NewVal("");
            CurrSelectNum = NewVal(0);
            Fighter = NewVal((Fighter) null);
            HasSelect = NewVal(false);
            BattlerItemIDList = new ObsList<ObsVal<string>>();
            IsSoldier = NewVal(false);
            RemainFighterNum = NewVal(0);
            IconName = NewVal("");
            Star = NewData<StarListViewData>();
            NationIconName = NewVal("");
            Skills = NewData<ListViewData<ItemGridViewData>>();
            // The button label is resolved from localization once, at Init, not on each update.
            OnFormBtnText = NewVal("TROOP_ON_FORM_BTN_TEXT".GetLan());
        }

        public ObsVal<int> ItemID{get; private set; }
        public ObsVal<string> Name{get; private set;}
        public ObsVal<string> RemainFighterNumText{get; private set;}
        public ObsVal<int> CurrSelectNum {get; private set;}
        public ObsVal<Fighter> Fighter {get; private set;}
        public ObsVal<bool> HasSelect {get; private set;}
        public ObsList<ObsVal<string>> BattlerItemIDList {get; private set;}
        public ObsVal<bool> IsSoldier {get; private set;}
        public ObsVal<int> RemainFighterNum{get; private set;}
        public ObsVal<string> IconName {get; private set;}
        public StarListViewData Star{get; private set;}
        public ObsVal<string> NationIconName {get; private set;}
        public ListViewData<ItemGridViewData> Skills{get; private set;}
        public ObsVal<string> OnFormBtnText{get; private set;}


        public void UpdateFighter(Fighter fighter) 
        {
            Fighter.Value = fighter;
            ItemID.Value = fighter.ItemID;
            // This quality-coloured name is the final value for soldiers, but generals overwrite
            // it below with model name and level.
            Name.Value = fighter.Name.FormatColor(fighter.Quality.GetColor());
            IsSoldier.Value = fighter.Type == FighterType.PL_SOLDIER;
            // Cleared on every call so soldier images do not pile up when an item is refreshed.
            // General entries leave it empty.
            BattlerItemIDList.Clear();
            if (fighter.Type == FighterType.PL_GENERAL) {
                // The icon name is built from the item id, so item 1001 gives "general_1001".
                IconName.Value = "general_" + fighter.ItemID;
                // A PL_GENERAL fighter must be a General instance, or this cast throws.
                var general = (General) fighter;
                var model = general.Model;
                var quality = general.StarQuality;
                // The star icon is chosen by star quality, then the star row is initialised and
                // given the same ShowStar count.
                Star.SetStarIconName("star_" + quality.GetName().ToLower());
                Star.Init(general.ShowStar, false);
                Star.SetStarCount(general.ShowStar);
                NationIconName.Value = model.Nation.GetName().ToLower();
                Name.Value = (model.Name + " Lv." + general.Level).FormatColor(model.Quality.GetColor());
                // RefreshDataList pairs each skill with a grid item, and this callback fills it.
                // The tooltip text is the name and level, a blank line, then the detail text.
                // Skills at level zero or below also get their unlock hint appended in red.
                Skills.RefreshDataList(general.SkillList, (skillItemData, skill) => {
                    skillItemData.HasRightDesc.Value = true;
                    skillItemData.RightDesc.Value = "Lv." + skill.Level ;
                    skillItemData.SetItemID(skill.ItemID);
                    skillItemData.SetBgNameByQuality(Quality.WHITE);
                    var sb = new global::System.Text.StringBuilder();
                    sb.Append(skill.Name);
                    sb.Append("   Lv.");
                    sb.Append(skill.Level);
                    sb.Append("\n\n");
                    sb.Append(skill.DetailDesc);
                    if (skill.Level <= 0) {
                         sb.Append("\n\n");
                         sb.Append(skill.UnlockDesc.FormatColor(Color.red));
                    }
                    skillItemData.LeftDesc.Value = sb.ToString();
                });
            }else if(fighter.Type == FighterType.PL_SOLDIER) {
                // The number of soldier images comes from the Local table entry
                // TROOP_FORM_SHOW_SOLDIER_NUM, and each image uses the fighter's ready image name.
                for(int i = 0; i < (int)Local.Ins["TROOP_FORM_SHOW_SOLDIER_NUM"]; i++)
                    BattlerItemIDList.Add(NewVal(fighter.ReadyImgName));
            }
        }


    }
}
