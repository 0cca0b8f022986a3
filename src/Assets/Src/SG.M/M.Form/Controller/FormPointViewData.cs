/*
 * Holds the observable display state for one formation slot: whether it is unlocked, which fighter
 * stands on it, how many, and the text and images shown for it. UpdatePoint fills the unlock state
 * from a FormPoint and rewrites Desc as an unlock hint. The three UpdateFighter overloads fill the
 * fighter side from an own fighter, another player's fighter or an NPC model. ClearFighter and
 * Reset empty the slot again. Because UpdatePoint and ClearFighter overwrite Desc through
 * SetOpenDesc, and ShowAddImg reads whatever Opened and HasFighter hold at that moment, the order
 * of these calls decides what the slot finally shows.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MForm
{
    class FormPointViewData : ViewData
    {
        public FormPointViewData()
        {
        }

        public ObsVal<bool> Opened { get; private set; }
        public ObsVal<bool> HasFighter { get; private set; }
        public ObsVal<string> Name { get; private set; }
        /// <summary>
        /// Fighter count for the slot; the first two UpdateFighter overloads derive HasFighter from
        /// it being above zero.
        /// </summary>
        public ObsVal<int> Number { get; private set; }
        public ObsVal<int> FighterItemID { get; private set; }
        public ObsVal<FormIndex> FighterIndex { get; private set; }
        /// <summary>
        /// ViewDataToInfo reads this as the fighter's position, but none of the methods here change
        /// it after Init.
        /// </summary>
        public ObsVal<FormIndex> PosIndex { get; private set; }
        public ObsVal<Vector3> PointPos { get; private set; }
        public ObsVal<string> AvatarName { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<int> OpenLevel { get; private set; }
        public ObsVal<string> AttRangeStr { get; private set; }
        public ObsVal<bool> ShowAddImg { get; private set; }
        public ObsList<ObsVal<string>> BattlerItemIDList { get; private set; }
        /// <summary>
        /// Starts mirrored with x = -1; only the NPC overload of UpdateFighter sets it back to
        /// Vector3.one.
        /// </summary>
        public ObsVal<Vector3> BattlerScale { get; private set; }
        public ObsVal<string> GeneralIcon { get; private set; }
        public StarListViewData Star { get; private set; }

        protected override void Init()
        {
            this.Opened = this.NewVal(false);
            this.HasFighter = this.NewVal(false);
            this.Name = this.NewVal(string.Empty);
            this.Number = this.NewVal(0);
            this.FighterItemID = this.NewVal(0);
            this.FighterIndex = this.NewVal(FormIndex.INDEX_0_0);
            this.PosIndex = this.NewVal(FormIndex.INDEX_0_0);
            this.AvatarName = this.NewVal(string.Empty);
            this.Desc = this.NewVal(string.Empty);
            this.AttRangeStr = this.NewVal(string.Empty);
            this.OpenLevel = this.NewVal(0);
            this.ShowAddImg = this.NewVal(false);
            this.BattlerItemIDList = this.NewList<ObsVal<string>>();
            this.BattlerScale = this.NewVal(new Vector3(-1, 1, 1));
            this.GeneralIcon = this.NewVal(string.Empty);
            this.Star = this.NewData<StarListViewData>();

            this.PointPos = this.NewVal(new Vector3(0, 0, 0));
        }

        public void UpdateFighter(Assets.Src.SG.M.MForm.Domain.FormFighter fighter, int num)
        {
            // Name holds the colour-formatted text, and Desc is later built by appending the count
            // to this formatted string.
            this.Name.Value = fighter.Name.FormatColor(Qualitys.GetColor(fighter.Quality));
            this.FighterItemID.Value = fighter.ItemID;
            this.AvatarName.Value = fighter.AvatarName;
            this.AttRangeStr.Value = fighter.AttackRangeType.GetName().ToLower();
            // Cleared first so that repeated updates replace the battler entries instead of
            // appending more.
            this.BattlerItemIDList.Clear();
            // Generals show a general icon and stars; any other type fills the battler list with
            // TROOP_FORM_SHOW_SOLDIER_NUM copies of ReadyImgName, e.g. three equal entries when
            // that setting is 3.
            if (fighter.Type == FighterType.PL_GENERAL ||
                fighter.Type == FighterType.NPC_GENERAL)
            {
                this.GeneralIcon.Value = "general_" + fighter.ItemID;
                // Star is initialised with the star count, then given its icon name, then the
                // count is set.
                this.Star.Init(fighter.ShowStar, false);
                this.Star.SetStarIconName("star_" + fighter.StarQuality.GetName().ToLower());
                this.Star.SetStarCount(fighter.ShowStar);
            }
            else
            {
                for (int i = 0; i < Local.Ins["TROOP_FORM_SHOW_SOLDIER_NUM"]; ++i)
                {
                    this.BattlerItemIDList.Add(this.NewVal(fighter.ReadyImgName));
                }
            }
            this.Number.Value = num;
            // A count of zero marks the slot empty even though name, icons and battlers were just
            // filled.
            this.HasFighter.Value = this.Number > 0;
            if (this.HasFighter)
            {
                // The count is appended directly after the formatted name, e.g. the name followed
                // by 12.
                this.Desc.Value = (string)this.Name + this.Number;
            }
            else
            {
                this.Desc.Value = string.Empty;
            }
            // This overload never sets Opened, so the result depends on the value left by the last
            // UpdatePoint.
            this.ShowAddImg.Value = !this.HasFighter && this.Opened;
        }

        public void UpdateFighter(Assets.Src.SG.M.MForm.Domain.OtherFormFighter fighter)
        {
            // Forced open, so ShowAddImg below reduces to !HasFighter.
            this.Opened.Value = true;
            this.Name.Value = fighter.Model.Name.FormatColor(Qualitys.GetColor(fighter.Model.Quality));
            this.FighterItemID.Value = fighter.Model.ItemID;
            this.AvatarName.Value = fighter.Model.AvatarName;
            this.AttRangeStr.Value = fighter.Model.AttackRangeType.GetName().ToLower();
            this.BattlerItemIDList.Clear();
            if(fighter.Model.Type == FighterType.PL_GENERAL ||
              fighter.Model.Type == FighterType.NPC_GENERAL)
            {
                this.GeneralIcon.Value = "general_" + fighter.Model.ItemID;
                this.Star.Init(fighter.ShowStar, false);
                // Star quality and star count are read from the fighter itself, while the other
                // fields come from its Model.
                this.Star.SetStarIconName("star_" + fighter.StarQuality.GetName().ToLower());
                this.Star.SetStarCount(fighter.ShowStar);
            }
            else
            {
                for (int i = 0; i < Local.Ins["TROOP_FORM_SHOW_SOLDIER_NUM"]; ++i)
                {
                    this.BattlerItemIDList.Add(this.NewVal(fighter.Model.ReadyImgName));
                }
            }
            this.Number.Value = fighter.Num;
            this.HasFighter.Value = this.Number > 0;
            if (this.HasFighter)
            {
                this.Desc.Value = (string)this.Name + this.Number;
            }
            else
            {
                this.Desc.Value = string.Empty;
            }
            this.ShowAddImg.Value = !this.HasFighter && this.Opened;
        }

        /// <summary>
        /// Copies the slot's unlock state, index and required level from the point. Because
        /// SetOpenDesc empties Desc for an open slot, calling this after a fighter update wipes the
        /// name-and-count text.
        /// </summary>
        public void UpdatePoint(FormPoint point)
        {
            this.Opened.Value = point.Opened;
            // The point's index goes into FighterIndex, which SetOpenDesc checks; PosIndex is left
            // as it was.
            this.FighterIndex.Value = point.Index;
            this.OpenLevel.Value = point.Model.OpenLevel;
            this.SetOpenDesc();
            this.ShowAddImg.Value = !this.HasFighter && this.Opened;
        }

        /// <summary>
        /// Removes the fighter but keeps Opened, FighterIndex and OpenLevel, so Desc falls back to
        /// the unlock hint or to empty.
        /// </summary>
        public void ClearFighter()
        {
            this.Name.Value = string.Empty;
            this.FighterItemID.Value = 0;
            this.HasFighter.Value = false;
            this.SetOpenDesc();
            // HasFighter was just set to false, so this equals Opened.
            this.ShowAddImg.Value = !this.HasFighter && this.Opened;
            this.BattlerItemIDList.Clear();
            this.Number.Value = 0;
            this.Star.Reset(0, true);
            this.AvatarName.Value = string.Empty;
            this.AttRangeStr.Value = string.Empty;
            this.GeneralIcon.Value = string.Empty;
        }

        /// <summary>
        /// Unlike ClearFighter, this also closes the slot and empties Desc outright; FighterIndex,
        /// PosIndex, OpenLevel, PointPos and BattlerScale keep their values.
        /// </summary>
        public void Reset()
        {
            this.Name.Value = string.Empty;
            this.Desc.Value = string.Empty;
            this.AvatarName.Value = string.Empty;
            this.AttRangeStr.Value = string.Empty;
            this.GeneralIcon.Value = string.Empty;
            this.FighterItemID.Value = 0;
            this.Opened.Value = false;
            this.HasFighter.Value = false;
            this.ShowAddImg.Value = false;
            this.BattlerItemIDList.Clear();
            this.Number.Value = 0;
            this.Star.Reset(0, true);
        }

        /// <summary>
        /// Builds Desc from the unlock state: empty when the slot is open, otherwise a localized
        /// hint filled in with OpenLevel.
        /// </summary>
        private void SetOpenDesc()
        {
            var desc = string.Empty;
            if (!this.Opened)
            {
                desc = "TROOP_FORM_OPEN_TEXT".GetLan();
                // The general slot uses its own hint text in place of the normal one.
                if (this.FighterIndex.Value == FormIndex.INDEX_GEN)
                {
                    desc = "TROOP_FORM_GENERAL_OPEN_TEXT".GetLan();
                }
                desc = desc.Formatx(this.OpenLevel);
            }
            this.Desc.Value = desc;
        }

        /// <summary>
        /// NPC variant: the slot is always marked open and occupied, and every model gets the
        /// battler list. Number, ShowAddImg, Star and GeneralIcon are left untouched.
        /// </summary>
        public void UpdateFighter(Assets.Src.SG.M.MForm.Domain.FormPointFighterModel pointFighter,
                                    Assets.Src.SG.M.MNpc.Domain.NpcFighterModel fighterModel)
        {
            this.Name.Value = fighterModel.Name.FormatColor(Qualitys.GetColor(fighterModel.Quality));
            this.FighterItemID.Value = fighterModel.ItemID;
            this.FighterIndex.Value = pointFighter.Index;
            // Uses pointFighter.Number directly because this overload does not store the count in
            // Number.
            this.Desc.Value = (string)this.Name + pointFighter.Number;
            this.Opened.Value = true;
            this.HasFighter.Value = true;
            this.AvatarName.Value = fighterModel.AvatarName;
            this.AttRangeStr.Value = fighterModel.AttackRangeType.GetName().ToLower();
            this.BattlerItemIDList.Clear();
            for (int i = 0; i < Local.Ins["TROOP_FORM_SHOW_SOLDIER_NUM"]; ++i)
    		{
                this.BattlerItemIDList.Add(this.NewVal(fighterModel.ReadyImgName));
    		}
            this.BattlerScale.Value = Vector3.one;
        }

    }
}
