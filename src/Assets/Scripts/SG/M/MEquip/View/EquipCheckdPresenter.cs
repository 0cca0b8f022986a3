/*
 * Fills the equip detail view data from one Equip and turns button actions into calls on
 * EquipService or ViewFacade. UpdateInfo must run first, because it stores the equip that every
 * action method reads.
 */
using System;
using System.Collections.Generic;
using FF.Event;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Common;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipCheckedPresenter : Presenter {

        [Inject(false)]
        private EquipCheckedViewData viewData;

        [Inject(false)]
        private EquipService es;

        private Equip equip;

        public void UpdateInfo(Equip equip, bool canCompose, bool putOn)
        {
            this.equip = equip;
            viewData.EquipItem.Name.Value = equip.Name.FormatColor(equip.Quality.GetColor());
            viewData.EquipItem.ItemGrid.ShowEffect.Value = equip.Model.IsShowGridEffect();
            viewData.EquipItem.ItemGrid.SetItemID(equip.ItemID);
            viewData.EquipItem.ItemGrid.SetBgNameByQuality(equip.Quality);
            viewData.EquipItem.ItemGrid.Star.Init(5, false);
            //设置星的名字和数量
            int tmpStar = equip.StarLevel;
            // Stars come in groups of five, and each group maps to a Quality tier. For StarLevel
            // 7: (6/5)+2 = 3 gives the tier, and 6%5+1 = 2 gives the stars shown. For StarLevel 5:
            // tier 2 with 5 stars. For StarLevel 0, integer division truncates toward zero, giving
            // tier 2 with 0 stars.
            Quality star = (Quality)((tmpStar - 1) / 5 + 2);
            viewData.EquipItem.ItemGrid.Star.SetStarIconName("star_" + star.GetName().ToLower());
            viewData.EquipItem.ItemGrid.Star.SetStarCount((tmpStar - 1) % 5 + 1);
            viewData.EquipItem.ItemGrid.HasRightDesc.Value = true;
            viewData.EquipItem.ItemGrid.RightDesc.Value = "Lv." + equip.StrenLevel;

            viewData.Power.Value = Local.Ins["EQUIP_POWER"].ToString() + equip.Intensity.ToString();            
            viewData.Category.Value = Local.Ins["EQUIP_CATEGORY"].ToString() + ((FighterCategory)equip.FighterCategory).GetShowName();
            viewData.Star.Value = Local.Ins["EQUIP_STAR"].ToString() + equip.StarLevel.ToString();
            viewData.Stren.Value = Local.Ins["EQUIP_STREN"].ToString() + equip.StrenLevel.ToString();
            // The decompose button's visibility comes straight from the canCompose argument.
            viewData.CanDecompose.Value = canCompose;
            // Exactly one of the put-on and take-off buttons is visible, depending on whether the
            // equip is already worn.
            viewData.ShowPutBtn.Value = !putOn;
            viewData.ShowTakeBtn.Value = putOn;
            string desc = string.Empty;
            // Cleared first so that repeated UpdateInfo calls replace the lines instead of
            // appending to them.
            viewData.AbilityDescList.Clear();
            foreach (EquipCapInfo info in equip.CapInfoList)
            {
                // Each line is the localized capacity name, a full-width colon, and then the
                // equip's value for that type, formatted by CapacityType.
                desc = Local.Ins["CAPACITY_NAME_" + info.Type.GetName()] + "：";
                desc += ((CapacityType)info.Type).ToString(equip.GetValue(info.Type));
                viewData.AbilityDescList.Add(desc);
            }           
        }

        //穿戴策略
        public void PutOnEquip()
        {
            es.PutOnEquip(equip.ID);
        }

        //卸下装备策略
        public void TakeOffEquip()
        {
            es.TakeOffEquip(equip.ID);
            
        }

        public void ComposeEquip()
        {
            // Wraps the single equip in a list and opens the decompose preview in equip mode
            // (true).
            List<Item> items = new List<Item>();
            items.Add(equip);
            ViewFacade.OpenEquipDecomposeInfo(items, true);
        }

        public void ImproveEquip(int index)
        {
            // The view passes 0 for the strength button and 1 for the upgrade-star button.
            ViewFacade.OpenEquipImprove(equip, index);
            
            //close this panel
            CloseView();
        }
    }
}
