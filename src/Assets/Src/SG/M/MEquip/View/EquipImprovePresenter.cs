/*
 * Drives the equipment improvement panel's two tabs, strengthening and star upgrading, by filling
 * EquipImproveViewData from the current Equip and sending the player's choices to EquipService.
 * UpdateInfo stores the equip and rebuilds both tabs. Each tab asks ItemService.TryToDoAction for
 * the cost demands of the next step and shows owned against required counts. The strengthen tab
 * also tracks a selected count of extra material, held as a string, which AddStrenRateMaterial,
 * RuduceStrenRateMaterial and UpdateRate turn into a success rate. While the view is active,
 * equip, goods and resource change events rebuild both tabs from the stored equip, so UpdateInfo
 * must run before any event or button call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.DTO;
using UnityEngine;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipImprovePresenter : Presenter
    {
        /// <summary>
        /// Holds every displayed value; methods here write into it and read the player's
        /// selections, such as the extra material count and the extra item flag, back from it.
        /// </summary>
        [Inject]
        private EquipImproveViewData viewData;
        [Inject]
        private EquipService es;
        [Inject]
        private PackagesService ps;
        [Inject]
        private VipService mVS;
        [Inject]
        private ItemService mIS;
        [Inject]
        private PackagesEventGroup mPEG;
        [Inject]
        private EquipEventGroup mEEG;
        [Inject]
        private FloatService mFloatService;
        [Inject]
        private ResourcesEventGroup mREG;
        [Inject]
        private ShopService mSS;
        /// <summary>
        /// Set only by UpdateInfo and reused by the event handlers and every action; it stays null
        /// until UpdateInfo has run.
        /// </summary>
        private Equip equip;
        /// <summary>
        /// Rebuilds the strengthen tab first, which ends by recomputing the rate, then the star
        /// upgrade tab.
        /// </summary>
        public void UpdateInfo(Equip equip)
        {
            this.equip = equip;
            UpdateStren();
            UpdateUpgradeStar();
        }
        /// <summary>
        /// Keeps the tab bar highlight and the visible content page on the same index; the view
        /// calls it once at load and again on every tab selection event.
        /// </summary>
        public void SelectTab(int index)
        {
            viewData.Tabbar.SelectedIndex.Value = index;
            viewData.ContentVisible.Select(index);
        }
        public void StrenEquip()
        {
            // The extra cost list is sent empty when no extra material is selected, so the request
            // then carries only the base strengthening.
            CostStuffListDTO costDTO = new CostStuffListDTO();
            costDTO.goodsList = new List<CostStuffDTO>();
            int stren = Convert.ToInt32(viewData.StrenEquip.SelectExtraItemNum.Value);
            if (stren > 0)
            {
                CostStuffDTO dto = new CostStuffDTO();
                // The extra material is the first goods model of type EQUIP_STREN_INT, the same
                // lookup UpdateStren and UpdateRate use, so the item sent matches the one shown
                // and counted.
                GoodsModel g = ps.GetFirstGoodsModels(GoodsType.EQUIP_STREN_INT);
                dto.itemID = g.ItemID;
                dto.id = g.ItemID;
                dto.number = stren;
                costDTO.goodsList.Add(dto);
            }
            es.StrenEquip(equip.ID, costDTO);
            // The selection is reset after each request so the next attempt starts from zero extra
            // material.
            viewData.StrenEquip.SelectExtraItemNum.Value = "0";
            viewData.StrenEquip.SelectRate.Value = string.Empty;
        }
        public void UpgradeStar()
        {
            // The extra item flag comes from the check box, which ChooseExtra clears when the
            // extra cost cannot be met.
            es.UpgradeStar(equip.ID, viewData.UpgradeStar.SelectExtraItem.Value);
        }
        public void BuyUpgradeMaterial()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["star"] = equip.StarLevel;
            // Re-evaluates the normal star upgrade cost at the current star level, so the price in
            // the box and the cart cover the same demand list that UpdateUpgradeStar shows.
            ActionResult ar = mIS.TryToDoAction(LocalAction.EQUIP_UPGRADE_STAR_NORMAL, equip, param);
            // Runs only if the player confirms; it captures ar, so it buys what was computed when
            // the box opened.
            Action action = () =>
            {
                mSS.ShoppingCar(ShopType.NORMAL, ar.DemandResults);
            };
            string temp = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_BUY_INFO"];
            ViewFacade.OpenNormalConfirmBox(temp.Formatx(mSS.GetTotalPrice(ar.DemandResults)), action, null, true, ConfirmBoxNotPromptType.EMPTY);
        }
        /// <summary>
        /// Fills the star upgrade tab: equip grid, power, strengthen level and star labels, one
        /// ability line per capacity with its upgrade gain, the cost rows and the optional extra
        /// item.
        /// </summary>
        private void UpdateUpgradeStar()
        {
            EquipUpgradeStarViewData upgradeStar = viewData.UpgradeStar;
            upgradeStar.EquipItem.ItemGrid.ShowEffect.Value = false;
            upgradeStar.EquipItem.ItemGrid.EffectValue.Value = 1;
            upgradeStar.EquipItem.ItemGrid.ShowEffect.Value = equip.Model.IsShowGridEffect();
            upgradeStar.EquipItem.ItemGrid.SetItemID(equip.ItemID);
            upgradeStar.EquipItem.ItemGrid.SetBgNameByQuality(equip.Quality);
            upgradeStar.EquipItem.ItemGrid.HasRightDesc.Value = true;
            upgradeStar.EquipItem.ItemGrid.RightDesc.Value = "Lv." + equip.StrenLevel;
            upgradeStar.EquipItem.ItemGrid.Star.Init(5, false);
            int star = equip.StarLevel;
            // Every five stars step up one quality tier starting at Quality 2: star 5 gives 4/5+2
            // = 2 with 4%5+1 = 5 icons, star 6 gives 5/5+2 = 3 with 1 icon, so the icon colour
            // changes as the count wraps back to one.
            Quality quality = (Quality)((star - 1) / 5 + 2);
            upgradeStar.EquipItem.ItemGrid.Star.SetStarIconName("star_" + quality.GetName().ToLower());
            upgradeStar.EquipItem.ItemGrid.Star.SetStarCount((star - 1) % 5 + 1);
            upgradeStar.EquipItem.Name.Value = equip.Name;
            upgradeStar.Power.Value = ((string)Local.Ins["EQUIP_POWER"]) + equip.Intensity;
            upgradeStar.StrenLevel.Value = ((string)Local.Ins["EQUIP_STREN"]) + equip.StrenLevel;
            upgradeStar.Star.Value = ((string)Local.Ins["EQUIP_STAR"]) + equip.StarLevel;
            string desc = string.Empty;
            // Cleared first so repeated refreshes do not append duplicate ability lines.
            upgradeStar.AbilityDescList.Clear();
            foreach (var c in equip.CapInfoList)
            {
                // Each line reads: localized capacity name, full-width colon, current value, then
                // the gain from GetUpgradeStarValueDesc.
                desc = ((string)Local.Ins["CAPACITY_NAME_" + c.Type.GetName()]) + "：";
                desc += CapacityTypes.ToString(c.Type, equip.GetValue(c.Type));
                desc = desc + "   " + c.GetUpgradeStarValueDesc();
                upgradeStar.AbilityDescList.Add(desc);
            }
            upgradeStar.CostInfo.Value = CommonExtensions.GetLan("EQUIP_EQUIPIMPOVEVIEW_SART_COST").Formatx(equip.DegradeStrenLevel);
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["star"] = equip.StarLevel;
                var actionResult = mIS.TryToDoAction(LocalAction.EQUIP_UPGRADE_STAR_NORMAL, equip, param);
                // One row per demand; the shared desc local is reused inside the callback for the
                // current/required text, green when satisfied and red otherwise.
                upgradeStar.CostItemList.RefreshDataList(actionResult.DemandResults, (AwardGridViewData data, DemandResult demandResult) =>
            {
                data.Name.Value = demandResult.Model.Name;
                desc = demandResult.CurrValue.Format_resource() + "/" + demandResult.ExpectValue.Format_resource();
                if (demandResult.Satisfied)
                {
                    desc = desc.FormatColor(Color.green);
                }
                else
                {
                    desc = desc.FormatColor(Color.red);
                }
                data.Info.Value = desc;
                data.ItemGrid.HasRightDesc.Value = false;
                data.ItemGrid.SetItemID(demandResult.Model.ItemID);
                // Only resource and goods models carry a quality here; other demand models keep
                // the grid's existing background.
                if (demandResult.Model is ResourcesModel)
                {
                    data.ItemGrid.SetBgNameByQuality(((ResourcesModel)demandResult.Model).Quality);
                }
                else if (demandResult.Model is GoodsModel)
                {
                    data.ItemGrid.SetBgNameByQuality(((GoodsModel)demandResult.Model).Quality);
                }
            });
                // The buy button appears only when some normal cost is unmet; BuyUpgradeMaterial
                // then buys against the same demand list.
                upgradeStar.ShowBuyBtn.Value = !actionResult.Satisfied;
                // Same star parameter but the extra action; only its COST_DEMAND_GE demand is
                // shown as the optional extra item, and ChooseExtra checks that same demand.
                actionResult = mIS.TryToDoAction(LocalAction.EQUIP_UPGRADE_STAR_EXTRA, equip, param);
                {
                    var demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    upgradeStar.ExtraItem.Name.Value = demandResult.Model.Name;
                    desc = demandResult.CurrValue.Format_resource() + "/" + demandResult.ExpectValue.Format_resource();
                    if (demandResult.Satisfied)
                    {
                        desc = desc.FormatColor(Color.green);
                    }
                    else
                    {
                        desc = desc.FormatColor(Color.red);
                    }
                    upgradeStar.ExtraItem.Info.Value = desc;
                    upgradeStar.ExtraItem.ItemGrid.SetItemID(demandResult.Model.ItemID);
                    if (demandResult.Model is ResourcesModel)
                    {
                        upgradeStar.ExtraItem.ItemGrid.SetBgNameByQuality(((ResourcesModel)demandResult.Model).Quality);
                    }
                    else if (demandResult.Model is GoodsModel)
                    {
                        upgradeStar.ExtraItem.ItemGrid.SetBgNameByQuality(((GoodsModel)demandResult.Model).Quality);
                    }
                    upgradeStar.ExtraItem.ItemGrid.HasRightDesc.Value = false;
                }
            }
        }
        /// <summary>
        /// Fills the strengthen tab with the same equip header as the star tab, ability lines with
        /// strengthen gains, the base cost rows, the extra material count and finally the success
        /// rate.
        /// </summary>
        private void UpdateStren()
        {
            EquipStrengthenViewData strenEquip = viewData.StrenEquip;
            strenEquip.EquipItem.ItemGrid.ShowEffect.Value = false;
            strenEquip.EquipItem.ItemGrid.EffectValue.Value = 1;
            strenEquip.EquipItem.ItemGrid.ShowEffect.Value = equip.Model.IsShowGridEffect();
            strenEquip.EquipItem.ItemGrid.SetItemID(equip.ItemID);
            strenEquip.EquipItem.ItemGrid.SetBgNameByQuality(equip.Quality);
            strenEquip.EquipItem.ItemGrid.HasRightDesc.Value = true;
            strenEquip.EquipItem.ItemGrid.RightDesc.Value = "Lv." + equip.StrenLevel;
            strenEquip.EquipItem.ItemGrid.Star.Init(5,false);
            int star= equip.StarLevel;
            // Same star to quality and icon count mapping as the star tab, e.g. star 7 gives
            // quality 3 with 2 icons.
            Quality quality = (Quality)((star - 1) / 5 +2);
            strenEquip.EquipItem.ItemGrid.Star.SetStarIconName("star_" + quality.GetName().ToLower());
            strenEquip.EquipItem.ItemGrid.Star.SetStarCount((star-1) % 5 + 1);
            strenEquip.EquipItem.Name.Value = equip.Name;
            strenEquip.Power.Value = ((string)Local.Ins["EQUIP_POWER"]) + equip.Intensity;
            strenEquip.StrenLevel.Value = ((string)Local.Ins["EQUIP_STREN"]) + equip.StrenLevel;
            strenEquip.Star.Value = ((string)Local.Ins["EQUIP_STAR"])+equip.StarLevel;
            string desc=string.Empty;
            strenEquip.AbilityDescList.Clear();
            foreach (var c in equip.CapInfoList)
            {
                desc = ((string)Local.Ins["CAPACITY_NAME_" + c.Type.GetName()]) + "：";
                desc += CapacityTypes.ToString(c.Type, equip.GetValue(c.Type));
                desc = desc + "   " + c.GetStrenValueDesc();
                strenEquip.AbilityDescList.Add(desc);
            }
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // The strengthen cost is keyed on the current strengthen level, not on the star
                // level used by the star upgrade actions.
                param["strenLevel"]=equip.StrenLevel;
                var actionResult = mIS.TryToDoAction(LocalAction.EQUIP_STRENGTHEN_NORMAL, equip, param);
                strenEquip.CostItemList.RefreshDataList(actionResult.DemandResults, (AwardGridViewData data, DemandResult demandResult) =>
                {
                    data.Name.Value = demandResult.Model.Name;
                    desc = demandResult.CurrValue.Format_resource() +"/"+ demandResult.ExpectValue.Format_resource();
                    if (demandResult.Satisfied)
                    {
                        desc = desc.FormatColor(Color.green);
                    }
                    else
                    {
                        desc = desc.FormatColor(Color.red);
                    }
                    data.Info.Value = desc;
                    data.ItemGrid.SetItemID(demandResult.Model.ItemID);
                    if (demandResult.Model is ResourcesModel)
                    {
                        data.ItemGrid.SetBgNameByQuality(((ResourcesModel)demandResult.Model).Quality);
                    }
                    else if (demandResult.Model is GoodsModel)
                    {
                        data.ItemGrid.SetBgNameByQuality(((GoodsModel)demandResult.Model).Quality);
                    }
                    data.ItemGrid.HasRightDesc.Value = false;
                });
                {
                    GoodsModel g = ps.GetFirstGoodsModels(GoodsType.EQUIP_STREN_INT);
                    // The owned count becomes the cap that AddStrenRateMaterial checks before
                    // adding one more piece.
                    long num=ps.GetGoodsNum(g.ItemID);
                    strenEquip.ExtraItemNum.Value = num;
                    strenEquip.ExtraItemNumDesc.Value = CommonExtensions.GetLan("EQUIP_EQUIPIMPOVEVIEW_STREN_USE_MATERIAL").Formatx(num);
                    strenEquip.ExtraItem.SetItemID(g.ItemID);
                    strenEquip.ExtraItem.SetBgNameByQuality(g.Quality);
                    strenEquip.ExtraItem.HasRightDesc.Value=false;
                    // Run last so the rate reflects the current selection against the refreshed
                    // equip.
                    UpdateRate();
                }
            }
        }
        /// <summary>
        /// Runs when the extra item check box is clicked; if the extra cost is unmet it unchecks
        /// the box and floats an error naming the missing item, otherwise the selection stays as
        /// set.
        /// </summary>
        public void ChooseExtra()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["star"] = equip.StarLevel;
            var actionResult = mIS.TryToDoAction(LocalAction.EQUIP_UPGRADE_STAR_EXTRA, equip, param);
            var demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            if (!demandResult.Satisfied)
            {
                EquipUpgradeStarViewData upgradeStar = viewData.UpgradeStar;                
                upgradeStar.SelectExtraItem.Value = false;
                mFloatService.Float(CommonExtensions.GetLan("ERRORCODE_COST_DEMAND").Formatx(demandResult.Model.Name));
            }
        }
        /// <summary>
        /// Adds one piece only while the displayed total rate is below 100 and the selection is
        /// below the owned count; at the owned cap the value is rewritten unchanged and the rate
        /// recomputed, and at 100 or more a limit message floats instead.
        /// </summary>
        public void AddStrenRateMaterial()
        {
            if ((float)viewData.StrenEquip.Rate < 100)
            {
                int stren = Convert.ToInt32(viewData.StrenEquip.SelectExtraItemNum.Value);
                if (stren < viewData.StrenEquip.ExtraItemNum.Value)
                {
                    stren++;
                }
                viewData.StrenEquip.SelectExtraItemNum.Value = stren.ToString();
                UpdateRate();
            }
            else
            {
                mFloatService.Float(CommonExtensions.GetLan("EQUIP_EQUIPIMPOVEVIEW_LIMIT"));
            }
        }
        /// <summary>
        /// Never goes below zero; the rate is recomputed on each click.
        /// </summary>
        public void RuduceStrenRateMaterial()
        {
            int stren = Convert.ToInt32(viewData.StrenEquip.SelectExtraItemNum.Value);
            if (stren > 0)
            {
                stren--;
            }
            viewData.StrenEquip.SelectExtraItemNum.Value = stren.ToString();
            UpdateRate();
        }
        /// <summary>
        /// Computes the displayed success rate from equip.Rate in hundredths of a percent, the VIP
        /// bonus and the selected extra material.
        /// </summary>
        public void UpdateRate()
        {
            // The VIP bonus is a share of the base rate only, in ten-thousandths: Rate 5000 gives
            // baseRate 50, and a VIP rate of 1000 gives 50 * 1000 / 10000 = 5.
            float baseRate = equip.Rate / 100f; float vipRate = (baseRate) * (equip.GetVIPRate(mVS.VipLevel)) / 10000f;
            // Truncates to two decimals, e.g. 5.678 becomes 5.67.
            vipRate = (int)(vipRate * 100) / 100f;
            int num = Convert.ToInt32(viewData.StrenEquip.SelectExtraItemNum.Value);
            if (num > 0)
            {
                GoodsModel g = ps.GetFirstGoodsModels(GoodsType.EQUIP_STREN_INT);
                // Each piece adds ExtraNum hundredths of a percent: ExtraNum 500 with two pieces
                // gives 10, shown as +10%, so baseRate 50 becomes 60.
                float rate = (g.ExtraNum * num) / 100f;
                viewData.StrenEquip.SelectRate.Value = "+{0}%".Formatx(rate);
                baseRate += rate;
            }
            else
            {
                viewData.StrenEquip.SelectRate.Value = string.Empty;
            }
            baseRate = (int)(baseRate * 100) / 100f;
            string rateDesc = CommonExtensions.GetLan("EQUIP_EQUIPIMPOVEVIEW_STREN_RATE").Formatx(baseRate);
            // The VIP text appears only above VIP level zero, but Rate below adds vipRate in every
            // case, e.g. 60 + 5 = 65, the value AddStrenRateMaterial compares with 100.
            if (mVS.VipLevel > 0)
            {
                rateDesc = rateDesc + "   " + CommonExtensions.GetLan("EQUIP_EQUIPIMPOVEVIEW_VIP_RATE").Formatx(vipRate);
            }                        
            viewData.StrenEquip.RateDesc.Value = rateDesc;
            viewData.StrenEquip.Rate.Value = baseRate+vipRate;
        }
        public override void OnViewActivated()
        {
            // One handler serves both goods and resource changes because either can alter the cost
            // rows and the extra material count; OnViewDeactivate removes exactly these three
            // registrations.
            mEEG.onEquipChanged.AddHandler(EquipChangedHandler);
            mPEG.onGoodsChanged.AddHandler(GoodsChangedHandler);
            mREG.onResourcesChanged.AddHandler(GoodsChangedHandler);      
        }
        public override void OnViewDeactivate()
        {
            mEEG.onEquipChanged.RemoveHandler(EquipChangedHandler);
            mPEG.onGoodsChanged.RemoveHandler(GoodsChangedHandler);
            mREG.onResourcesChanged.RemoveHandler(GoodsChangedHandler);                  
        }
        private void GoodsChangedHandler()
        {
            UpdateInfo(equip);
        }
        /// <summary>
        /// Besides rebuilding both tabs, fires the effect on both tabs whenever the equip changes.
        /// </summary>
        private void EquipChangedHandler()
        {
            UpdateInfo(equip);
            viewData.StrenEquip.ShowEffect.Trigger(true);
            viewData.UpgradeStar.ShowEffect.Trigger(true);
        }
    }
}
