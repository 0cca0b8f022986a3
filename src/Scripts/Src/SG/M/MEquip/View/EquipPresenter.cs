/*
 * Drives the equipment screen for one arm store at a time, turning its slots into grid cells and
 * adding up each fitted item's power and eight capacity stats into a total. UpdateEquip is the
 * single refresh path: it is called on activation, by the left and right paging methods, and by
 * the equip-changed handler. Index in the injected view data is the shared current selection, and
 * the chosen index is also written back to the equipment service. The handler is attached in
 * OnViewActivated and detached in OnViewDeactivated, so the screen only refreshes while it is
 * shown.
 */
namespace Assets.Src.SG.M.MEquip.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MEquip;
    using Assets.Src.SG.M.MEquip.Domain;
    using Assets.Src.SG.M.MGrandCouncil;
    using Assets.Src.SG.M.MIcon;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using FF.IOC.Injection;
    using global::System;
    using global::System.Collections.Generic;

    internal class EquipPresenter : Presenter
    {
        [Inject(false)]
        private EquipViewData viewData;
        [Inject(false)]
        private EquipService es;
        [Inject(false)]
        private EquipEventGroup mEEG;
        [Inject(false)]
        private PlayerService mPS;
        [Inject(false)]
        private FloatService mFS;
        [Inject(false)]
        private GrandCouncilService mGCS;

        /// <summary>
        /// Rebuilds every part of the view for store index; index must lie in 0 to ArmStoreNum
        /// minus one, because it selects both the page and the store.
        /// </summary>
        public void UpdateEquip(int index)
        {
            this.viewData.Index.Value = index;
            this.viewData.ContentVisible.SetPageCount(this.es.ArmStoreNum);
            this.viewData.ContentVisible.Select((int) this.viewData.Index);
            ArmStore armStore = this.es.GetArmStore((int) this.viewData.Index);
            this.es.CurrArmStoreIndex = index;
            this.viewData.Name.Value = armStore.Name;
            this.viewData.IconName.Value = armStore.ItemID.ToString();
            long power = 0L;
            // Every capacity stat starts at zero, so stats no fitted item provides still show up
            // as rows with a zero value.
            Dictionary<CapacityType, int> capacityValueMap = new Dictionary<CapacityType, int> { { 
            CapacityType.MAX_HP_INC_PCT,
            0
            }, { 
            CapacityType.ATTACK_INC_PCT,
            0
            }, { 
            CapacityType.STAB_INC,
            0
            }, { 
            CapacityType.SHIELD_INC,
            0
            }, { 
            CapacityType.HIT_INC,
            0
            }, { 
            CapacityType.AVOID_INC,
            0
            }, { 
            CapacityType.CRIT_INC,
            0
            }, { 
            CapacityType.DECRIT_INC,
            0
            } };
            // Slot i of the store fills cell i of EquipItemList, so the view list must hold at
            // least as many cells as the store has slots.
            for (int i = 0; i < armStore.EquipInfoList.Count; i++)
            {
                ArmStoreEquipModel equipModel = armStore.EquipInfoList[i];
                EquipItemViewData equipItem = this.viewData.EquipItemList[i];
                equipItem.Index.Value = i;
                equipItem.AbilityDesc.Value = equipModel.Desc;
                // A slot stays locked while the player's level is below the slot's level; at equal
                // level it is open.
                equipItem.Lock.Value = this.mPS.Player.Level < equipModel.Level;
                equipItem.UnlockLevel.Value = "Lv." + equipModel.Level;
                ItemGridViewData icon = equipItem.Icon;
                // Cells are reused across refreshes, so the star row and effect flags are reset
                // here before either branch fills them.
                icon.Star.Init(5, false);
                icon.ShowEffect.Value = false;
                icon.EffectValue.Value = 1;
                if (armStore.HasEquip(equipModel.EquipType))
                {
                    Equip equip;
                    icon.ShowIcon.Value = true;
                    equip = armStore.GetEquip(equipModel.EquipType);
                    icon.ShowEffect.Value = equip.Model.IsShowGridEffect();
                    icon.SetItemID(equip.ItemID);
                    icon.SetBgNameByQuality(equip.Quality);
                    icon.HasRightDesc.Value = true;
                    icon.RightDesc.Value = "Lv." + equip.StrenLevel;
                    power += equip.Intensity;
                    // The keys are copied into a list first, so the loop writes summed values back
                    // into the dictionary while walking the copy.
                    capacityValueMap.Keys.Stream<CapacityType>().ToList<CapacityType>().Stream<CapacityType>().ForEach(delegate (CapacityType key) {
                        capacityValueMap[key] += equip.GetValue(key);
                    });
                    int starLevel = equip.StarLevel;
                    // Every five star levels move up one Quality value: star level 7 gives (6 / 5)
                    // + 2 = 3 for the icon colour and (6 % 5) + 1 = 2 stars shown.
                    Quality quality = (Quality) (((starLevel - 1) / 5) + 2);
                    icon.Star.SetStarIconName("star_" + quality.GetName().ToLower());
                    icon.Star.SetStarCount(((starLevel - 1) % 5) + 1);
                }
                else
                {
                    icon.Star.SetStarCount(0);
                    icon.ShowIcon.Value = false;
                    icon.BgName.Value = "iconBg_blank";
                    icon.HasRightDesc.Value = false;
                }
                // The red point is only worked out for unlocked slots; it is on when the service
                // returns a candidate equip for this store's fighter category and slot type.
                if (!equipItem.Lock.Value)
                {
                    Equip candidate = this.es.GetEquip(armStore, armStore.FighterCategory, equipModel.EquipType);
                    equipItem.ShowRedPoint.Value = FFExtensions.IsNotNull(candidate);
                }
            }
            this.viewData.Power.Value = FFExtensions.Formatx(CommonExtensions.GetLan("EQUIP_EQUIPVIEW_POWER_INFO"), new object[] { CommonExtensions.Format_resource(power) });
            // One description row per capacity key, labelled by the localized name and the summed
            // value formatted for that key.
            this.viewData.AbilityDescList.RefreshDataList<CapacityType>(capacityValueMap.Keys.Stream<CapacityType>().ToList<CapacityType>(), delegate (IconDescViewData data, CapacityType key) {
                data.IconName.Value = key.GetName().ToLower();
                data.Desc.Value = ((string)Local.Ins["CAPACITY_NAME_" + key.GetName()]) + ":" + CapacityTypes.ToString(key, capacityValueMap[key]);
            });
        }

        public void LeftChoose()
        {
            // Steps back one store and wraps from the first to the last; ArmStoreNum must be above
            // zero, since the modulo divides by it.
            int num = this.viewData.Index.Value;
            int armStoreNum = this.es.ArmStoreNum;
            num--;
            // Adding armStoreNum before the modulo keeps the result non-negative, because C# %
            // keeps the dividend's sign: index 0 with 4 stores gives (-1 + 4) % 4 = 3.
            num = (num + armStoreNum) % armStoreNum;
            this.UpdateEquip(num);
        }

        public void RightChoose()
        {
            int num = this.viewData.Index.Value;
            int armStoreNum = this.es.ArmStoreNum;
            num++;
            // Wraps from the last store to the first: index 3 with 4 stores gives 4 % 4 = 0.
            num = (num + armStoreNum) % armStoreNum;
            this.UpdateEquip(num);
        }

        /// <summary>
        /// Handles a click on a slot with this order: locked slots only show a floating message
        /// naming the needed level, a fitted slot opens its item, an empty slot opens a candidate
        /// equip if the service has one, and otherwise opens the page for obtaining that slot type.
        /// </summary>
        public void CheckEquip(EquipItemViewData equipItem)
        {
            ArmStore armStore = this.es.GetArmStore((int) this.viewData.Index);
            ArmStoreEquipModel equipModel = armStore.EquipInfoList[(int) equipItem.Index];
            if (equipModel.Level > this.mPS.Player.Level)
            {
                this.mFS.Float(FFExtensions.Formatx(CommonExtensions.GetLan("EQUIP_EQUIPVIEW_LOCK_INFO"), new object[] { equipModel.Level }));
            }
            else if (armStore.HasEquip(equipModel.EquipType))
            {
                Equip equip = armStore.GetEquip(equipModel.EquipType);
                ViewFacade.OpenEquipCheckdInfo(equip, false, true);
            }
            else
            {
                Equip equip = this.es.GetEquip(armStore, armStore.FighterCategory, equipModel.EquipType);
                if(FFExtensions.IsNotNull(equip))
                    ViewFacade.OpenEquipCheckdInfo(equip, false, false);
                else
                    ViewFacade.OpenEquipGainInfo(equipModel.EquipType);
            }
        }

        public void OpenEquipCampaign()
        {
            ViewFacade.OpenEquipCampaignMap();
        }

        public override void OnViewActivated()
        {
            // The handler is added before the first refresh, so an equip change arriving while the
            // screen is up triggers UpdateEquip with the current Index.
            this.mEEG.onEquipChanged.AddHandler(new FF.Event.Handler(this.ArmStoreChangedHandler), 0, false);
            this.UpdateEquip((int) this.viewData.Index);
        }

        public override void OnViewDeactivated()
        {
            // A new delegate for the same method is built to remove the handler added on
            // activation.
            this.mEEG.onEquipChanged.RemoveHandler(new FF.Event.Handler(this.ArmStoreChangedHandler));
        }

        // Event handler
        private void ArmStoreChangedHandler()
        {
            this.UpdateEquip(viewData.Index.Value);
        }
    }
}
