/*
 * Drives the general promotion screen. It fills the view data for one general's card and for the
 * level training, star upgrade and skill upgrade tabs, and it turns item taps into batched server
 * upgrade requests. UpdateInfo chooses the general and refreshes every section, and the other
 * public methods react to user actions. Exp items take effect locally at once, while their costs
 * build up in one shared cost list. After a half-second pause that whole list goes to the server
 * in a single request, and the locked flag then blocks further taps and event-driven refreshes
 * until the matching upgrade event clears it. Event handlers are added in OnViewActivated and
 * removed in OnViewDeactivate.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MGeneral.View;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using UnityEngine;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MGeneral.View {
    class GeneralPromotePresenter : Assets.Src.Core.Framework.Presenter {
        [Inject(false)]
        private GeneralPromoteViewData mGPVD;

        [Inject(false)]
        private GeneralService mGS;

        [Inject(false)]
        private PackagesService mPS;

        [Inject(false)]
        private ItemService mIS;

        [Inject(false)]
        private GeneralEventGroup mGEG;

        [Inject(false)]
        private PackagesEventGroup mPEG;

        [Inject(false)]
        private FloatService mFS;

        [Inject(false)]
        private ShopService mSS;

        [Inject(false)]
        private ProductionEventGroup mProductionEventGroup;

        [Inject(false)]
        private ProductionService mProductionService;

        [Inject(false)]
        private PlayerEventGroup mPlayerEventGroup;

        /// <summary>
        /// The general currently shown, set by UpdateInfo and read by nearly every other method, so
        /// UpdateInfo must run before any action or handler.
        /// </summary>
        private General general;

        /// <summary>
        /// Built on first access and never changed: five capacities in a fixed order. Both the
        /// ability lines and oldCapacityValues are indexed by this order, so reordering it would
        /// pair gains with the wrong capacity.
        /// </summary>
        private List<CapacityType> capacitys;
        private List<CapacityType> Capacitys {
            get {
                if (capacitys == null) {
                    capacitys = new List<CapacityType>();
                    capacitys.Add(CapacityType.GENERAL_ATTACK);
                    capacitys.Add(CapacityType.GENERAL_STAB);
                    capacitys.Add(CapacityType.GENERAL_HIT);
                    capacitys.Add(CapacityType.INIT_MP);
                    capacitys.Add(CapacityType.GENERAL_CRIT);
                }
                return capacitys;
            }
        }
        /// <summary>
        /// Final capacity values captured just before an item use or star upgrade. DoShowAbility
        /// subtracts them from the new values to show gains.
        /// </summary>
        private List<int> oldCapacityValues;

        /// <summary>
        /// Runs the pending item or skill coroutine. A new tap cancels the running one, but the
        /// cost list in dto is kept, so quick repeated taps collapse into one server request.
        /// </summary>
        private Job job;
        /// <summary>
        /// Runs the temporary display of capacity gains; cancelled when a new upgrade arrives or
        /// the view deactivates.
        /// </summary>
        private Job showJob;

        /// <summary>
        /// Costs gathered from item uses not yet sent. It is null when nothing is pending, and the
        /// shop is offered for an empty item only in that state.
        /// </summary>
        private CostStuffListDTO dto;

        /// <summary>
        /// True while a general-exp item coroutine is waiting to send. UpgradeSkill uses it to
        /// flush those costs before starting a skill batch.
        /// </summary>
        private bool itemPending = false;

        private bool animed = false;

        /// <summary>
        /// Set once a batch is sent and cleared by the general or skill upgraded events. While set,
        /// item and skill taps are refused and refreshes driven by events are skipped.
        /// </summary>
        private bool locked = false;

        public GeneralPromotePresenter() {
        }

        /// <summary>
        /// Looks the general up by id, marks it as the service's selection, then redraws the card
        /// and the three tabs. UpdateSkill reads the current skill index, so that index must be
        /// valid for this general's skill list.
        /// </summary>
        public void UpdateInfo(int itemID) {
            general = mGS.GetGeneral(itemID);
            mGS.SelectedGeneral = general;
            UpdateGeneralItem();
            UpdateLevel();
            UpdateStar();
            UpdateSkill();
        }

        private void UpdateGeneralItem() {
            GeneralItemViewData generalInfo = mGPVD.General;

            generalInfo.IconName.Value = "general_" + general.ItemID;

            int currStar = general.Star;
            // Stars come in groups of five, each group with its own background quality. For
            // example, star 7 gives (6/5)+2 = enum value 3 and shows (6%5)+1 = 2 icons, while
            // stars 1 to 5 give enum value 2 and show 1 to 5 icons.
            Quality starBgQuality = (Quality)((currStar - 1) / 5 + 2);
            generalInfo.Star.SetStarIconName("star_" + starBgQuality.GetName().ToLower());
            generalInfo.Star.Init((currStar - 1) % 5 + 1, false);
            generalInfo.Star.SetStarCount((currStar - 1) % 5 + 1);
            
            generalInfo.NationIconName.Value=general.Nation.GetName().ToLower();
            generalInfo.Name.Value = (general.Name + " Lv." + general.Level).FormatColor(general.Quality.GetColor());
            generalInfo.Skills.RefreshDataList(general.SkillList, (ItemGridViewData skillItemData, GeneralSkill skill) => {
                skillItemData.HasRightDesc.Value = true;
                skillItemData.RightDesc.Value = "Lv." + skill.Level;
                skillItemData.SetItemID(skill.ItemID);
                skillItemData.SetBgNameByQuality(Quality.WHITE);
            });

            mGPVD.Power.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_POWER") + general.SinglePower.Format_resource();

            // The card here is display only, so its promote, compose and gain controls and its
            // chip count are cleared.
            generalInfo.ShowPromote.Value = false;
            generalInfo.ShowCompose.Value = false;
            generalInfo.ShowGain.Value = false;
            generalInfo.ChipNum.Value = string.Empty;
            generalInfo.GenralItemID.Value = general.ItemID;
        }

        public void SelectTab(int index) {
            mGPVD.Tabbar.SelectedIndex.Value = index;
            mGPVD.ContentVisible.Select(index);
        }

        public void BuyQueue() {
            mGS.BuyQueue();
        }


        public void StartTrain() {
            GUpgradeLevelViewData data = mGPVD.UpgradeLevelInfo;
            // The selectors are zero-based while the service takes 1-based options, so a first
            // choice of duration and rate is sent as 1 and 1.
            mGS.TrainGenral(general.ItemID, data.SelectTime.SelectedIndex.Value + 1, data.SelectRate.SelectedIndex.Value + 1);
        }

        public void EndTrain() {
            // Runs only if the player confirms. It cancels the task now in production on this
            // general's producer.
            Action confirm = delegate () {
                Producer producer = mGS.GetProducer(general.ItemID);
                mProductionService.Cancel(producer.ItemID, producer.GetTaskInProduction().ID);
            };

            string content = (string)Local.Ins["GENERAL_GENERALPROMOTEVIEW_END_TRAINNING"];
            ViewFacade.OpenNormalConfirmBox(content, confirm, null, true, ConfirmBoxNotPromptType.EMPTY);
        }

        /// <summary>
        /// Returns true only when an item use is started. It refuses while a request is in flight,
        /// at the level cap, or when the item is out of stock, and in that last case it opens the
        /// normal shop for the item unless a batch is already building.
        /// </summary>
        public bool UseItem(int itemID) {
            if (locked) {
                return false;
            }

            if (general.Level >= general.TopLevel) {
                mFS.Float(CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_EXP_TOP"));
                return false;
            }

            if (mPS.GetGoodsNum(itemID) <= 0) {
                if (dto == null) {
                    // Takes the first normal-shop entry whose goods model matches the item.
                    ShopGoods goods = mSS.GetShopGoodsList(ShopType.NORMAL).Stream().Filter(i => i.GoodsModel.ItemID == itemID).GetFirst().Value;
                    ViewFacade.OpenShopBuy(ShopType.NORMAL, goods);
                }
                return false;
            }

            // Snapshot taken before the exp is applied, so the upgraded event can later show the
            // difference.
            oldCapacityValues = new List<int>();
            foreach (CapacityType type in Capacitys) {
                oldCapacityValues.Add(general.GetFinalCapacity(type));
            }
            
            if (job != null) {
                job.Cancel();
                job = null;
            }
            // Cancelling the previous job leaves dto in place, so this use adds to the same batch
            // and restarts the half-second wait.
            job = JobCenter.Ins.RunJob(DoUseItem(mPS.GetGoods(itemID)));
            itemPending = true;
            return true;
        }

        /// <summary>
        /// Applies one item locally at once: it records the cost, takes one from the local stock
        /// and adds the item's ExtraNum to the general's exp. It then waits half a second and sends
        /// the batch if no later tap cancels it first.
        /// </summary>
        private IEnumerator<Yieldable> DoUseItem(Goods goods) {
            AddCostGoodsDTO(goods.ItemID);
            mPS.UpdateGoods(goods.ItemID, -1);
            general.Exp = general.Exp + goods.ExtraNum;
            // Levels up as many times as the exp allows, reading MaxExp again after each level.
            // For example, 80/100 exp plus a 150 item gives 230, which becomes 130 at the next
            // level and keeps going while 130 still reaches that level's MaxExp. At TopLevel the
            // loop stops and the extra exp stays.
            while (general.Exp >= general.MaxExp && general.Level < general.TopLevel) {
                general.Exp = general.Exp - general.MaxExp;
                general.Level = general.Level + 1;
                mFS.FloatImage("levelUp");
                mGPVD.General.Name.Value = (general.Name + " Lv." + general.Level).FormatColor(general.Quality.GetColor());
                mGPVD.UpgradeLevelInfo.Level.Value = "Lv." + general.Level;
                // Each level-up briefly shows a full bar; UpdateLevel below redraws the real
                // ratio.
                mGPVD.UpgradeLevelInfo.ExpBar.Update(1.0f, general.MaxExp + "/" + general.MaxExp);
            }

            UpdateLevel();

            // The pause is the batching window: a tap inside it cancels this job before the send
            // below runs.
            yield return Jobs.WaitSecond(0.5f, true);

            UpgradeGeneralByItems();
        }

        // Sends the exp goods used so far to the server as the general's upgrade cost.
        private void UpgradeGeneralByItems() {
            // Locks before sending, so nothing else is sent or redrawn until the general upgraded
            // event unlocks.
            locked = true;
            itemPending = false;
            mGS.UpgradeGeneral(general.ItemID, dto);
            // Adds back every count that the item uses took off the local stock, undoing the
            // optimistic deductions once the request has been made.
            dto.goodsList.ForEach(i => {
                mPS.UpdateGoods(i.itemID, i.number);
            });
            dto = null;
        }
        
        /// <summary>
        /// Asks the service to raise the star of the general whose id is on the card, then captures
        /// the current capacities for the star upgrade event to compare against.
        /// </summary>
        public void UpgradeStar() {
            mGS.UpgradeGeneralStar((int)mGPVD.General.GenralItemID);

            oldCapacityValues = new List<int>();
            foreach (CapacityType type in Capacitys) {
                oldCapacityValues.Add(general.GetFinalCapacity(type));
            }
        }

        /// <summary>
        /// Finds the skill by item id and makes it the selected skill tab entry. An id not in the
        /// list changes nothing.
        /// </summary>
        public void SelectSkill(int itemID) {
            for (int i = 0; i < general.SkillList.Count; i++) {
                if (itemID == general.SkillList[i].ItemID) {
                    mGPVD.UpgradeSkillInfo.Index.Value = i;
                    UpdateSkill();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true only when a skill exp use is started. It checks in this order: the lock,
        /// the skill already at the general's level, the item stock (offering the shop when no
        /// batch is building), and a level of zero or less, which marks a skill not yet unlocked.
        /// </summary>
        public bool UpgradeSkill(int itemID) {
            if (locked) {
                return false;
            }
            GeneralSkill skill = general.SkillList[mGPVD.UpgradeSkillInfo.Index.Value];

            if (skill.Level >= general.Level) {
                mFS.Float(CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_SKILL_LIMIT_DESC"));
                return false;
            }

            if (mPS.GetGoodsNum(itemID) <= 0) {
                if(dto == null) {
                    ShopGoods goods = mSS.GetShopGoodsList(ShopType.NORMAL).Stream().Filter(i => i.GoodsModel.ItemID == itemID).GetFirst().Value;
                    ViewFacade.OpenShopBuy(ShopType.NORMAL, goods);
                }
                return false;
            }

            if (skill.Level <= 0) {
                mFS.Float(CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_SKILL_UNLOCK_DESC"));
                return false;
            }

            // A general-exp batch still waiting is sent at once, before any skill costs are added.
            // This keeps general-exp and skill-exp costs from going out in one request.
            if(job != null) {
                job.Cancel();
                job = null;
                if (itemPending && dto != null) {
                    UpgradeGeneralByItems();
                }
                itemPending = false;
            }
            Goods goods1 = mPS.GetGoods(itemID);

            job = DoUpgradeSkill(goods1, skill).RunAsJob();

            return true;
        }

        /// <summary>
        /// Mirrors DoUseItem for the selected skill: the cost is recorded, the stock is lowered
        /// locally and the exp applied. After the pause, the batch goes to the skill upgrade call.
        /// </summary>
        private IEnumerator<Yieldable> DoUpgradeSkill(Goods goods, GeneralSkill skill) {
            AddCostGoodsDTO(goods.ItemID);
            mPS.UpdateGoods(goods.ItemID, -1);

            skill.Exp = skill.Exp + goods.ExtraNum;
            // A skill cannot pass its general's level. Once it reaches it, the next-level label
            // switches to the top-level text.
            while(skill.Exp >= skill.MaxExp && skill.Level < general.Level) {
                skill.Exp = skill.Exp - skill.MaxExp;
                skill.Level += 1;
                mFS.FloatImage("levelUp");
                mGPVD.UpgradeSkillInfo.Level.Value = "Lv." + skill.Level;
                if (skill.Level < general.Level) {
                    mGPVD.UpgradeSkillInfo.NextLevel.Value = "Lv." + (skill.Level + 1);
                } else {
                    mGPVD.UpgradeSkillInfo.NextLevel.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TOP_LEVEL");
                }
                mGPVD.UpgradeSkillInfo.ExpBar.Update(1.0f, skill.MaxExp + "/" + skill.MaxExp);
            }

            UpdateSkill();

            yield return Jobs.WaitSecond(0.5f, true);

            // Unlike the general path, the lock is set here only after the request and the stock
            // restore.
            mGS.UpgradeSkill(general.ItemID, skill.ItemID, dto);
            dto.goodsList.ForEach(i => {
                mPS.UpdateGoods(i.itemID, i.number);
            });
            locked = true;
            dto = null;
        }

        /// <summary>
        /// Redraws the skill list, with the background shown only on the selected skill, and then
        /// the selected skill's details.
        /// </summary>
        private void UpdateSkill() {
            GUpgradeSkillViewData skillViewData = mGPVD.UpgradeSkillInfo;
            int index = mGPVD.UpgradeSkillInfo.Index.Value;
            GeneralSkill skill = general.SkillList[index];
            skillViewData.Skills.RefreshDataList(general.SkillList, (AwardGridViewData data, GeneralSkill item) => {
                data.Name.Value = item.Name;
                data.ItemGrid.SetItemID(item.ItemID);
                data.ItemGrid.HasRightDesc.Value = true;
                data.ItemGrid.RightDesc.Value = "Lv." + item.Level;
                data.ShowBg.Value = skill.ItemID == item.ItemID;
            });
            UpdateSkillData();
        }

        private void UpdateSkillData() {
            GUpgradeSkillViewData skillViewData = mGPVD.UpgradeSkillInfo;
            int index = mGPVD.UpgradeSkillInfo.Index.Value;
            GeneralSkill skill = general.SkillList[index];
            skillViewData.Desc.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_UPGRADE_SKILL_EFFECT_INFO") + skill.DetailDesc;
            // A level of zero or less means the skill is not unlocked, so its unlock condition is
            // shown in red.
            if (skill.Level <= 0) {
                skillViewData.UnlockDesc.Value = skill.UnlockDesc.FormatColor(Color.red);
            } else {
                skillViewData.UnlockDesc.Value = string.Empty;
            }

            skillViewData.Level.Value = "Lv." + skill.Level;
            // The exp bar shows progress only for an unlocked skill below the general's level.
            // Locked and capped skills both show the top-level text and a full "-/-" bar.
            if (skill.Level < general.Level && skill.Level > 0) {
                skillViewData.NextLevel.Value = "Lv." + (skill.Level + 1);
                mGPVD.UpgradeSkillInfo.ExpBar.Update(skill.Exp / (float)(skill.MaxExp), skill.Exp + "/" + skill.MaxExp);
            } else {
                skillViewData.NextLevel.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TOP_LEVEL");
                skillViewData.ExpBar.Update(1, "-/-");
            }

            // Lists every skill exp pill model, even those with zero stock; a stock of zero turns
            // on the buy button.
            skillViewData.SkillItems.RefreshDataList(mPS.GetGoodsModels(GoodsType.SKILL_EXP_PILL).ToList(), (GeneralGoodsItemViewData data, GoodsModel model) => {
                long num = mPS.GetGoodsNum(model.ItemID);
                data.ItemGrid.SetItemID(model.ItemID);
                data.ItemGrid.SetBgNameByQuality(model.Quality);
                data.ItemGrid.HasRightDesc.Value = true;
                data.ItemGrid.RightDesc.Value = num.ToString();
                data.Info.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_EXP") + ("+" + model.ExtraNum).FormatColor(Qualitys.GetColor(Quality.GREEN));
                data.ShowBuy.Value = (num == 0);
            });
        }

        /// <summary>
        /// Redraws the star tab: current abilities, the current and next star rows unless the star
        /// cap is reached, and the costs of the next star.
        /// </summary>
        private void UpdateStar() {
            GUpgradeStarViewData upgradeStarInfo = mGPVD.UpgradeStarInfo;
            
            upgradeStarInfo.Abilitys.Clear();
            foreach (CapacityType type in Capacitys) {
                upgradeStarInfo.Abilitys.Add((string)Local.Ins["CAPACITY_NAME_" + type.GetName()] + "：" + CapacityTypes.ToString(type, general.GetFinalCapacity(type)));
            }

            if (general.Star < general.TopStar) {
                upgradeStarInfo.TopStar.Value = false;

                int currStar = general.Star;
                Quality currStarBgQuality = (Quality)((currStar - 1) / 5 + 2);
                upgradeStarInfo.Star.SetStarIconName("star_" + currStarBgQuality.GetName().ToLower());
                upgradeStarInfo.Star.Init((currStar - 1) % 5 + 1, false);
                upgradeStarInfo.Star.SetStarCount((currStar - 1) % 5 + 1);

                // The next star uses the same grouping as the current one. For example, going from
                // star 5 to 6 moves to the next background and back to a single icon.
                int nextStar = general.Star + 1;
                Quality nextStarBgQuality = (Quality)((nextStar - 1) / 5 + 2);
                upgradeStarInfo.NextStar.SetStarIconName("star_" + nextStarBgQuality.GetName().ToLower());
                upgradeStarInfo.NextStar.Init((nextStar - 1) % 5 + 1, false);
                upgradeStarInfo.NextStar.SetStarCount((nextStar - 1) % 5 + 1);
            }else {
                upgradeStarInfo.TopStar.Value = true;
            }

            Dictionary<string, object> args = new Dictionary<string, object>() {
                { "star", general.Star }
            };

            // Evaluates the star upgrade action for the current star. Only cost demands with an
            // expected amount above zero are listed, each shown as current/expected in green when
            // met and in red otherwise.
            ActionResult actionResult = mIS.TryToDoAction(LocalAction.GENERAL_UPGRADDE_STAR_GOODS, general, args);
            IList<DemandResult> resultList = actionResult.GetDemandResults(SGDemandType.COST_DEMAND_GE).Stream().Filter(temp => temp.ExpectValue > 0).ToList();
            upgradeStarInfo.StarItems.RefreshDataList(resultList, (AwardGridViewData data, DemandResult item) => {
                data.Name.Value = string.Empty;
                data.ItemGrid.HasRightDesc.Value = true;
                string value = item.CurrValue + "/" + item.ExpectValue;
                if (item.Satisfied) {
                    value = value.FormatColor(Color.green);
                } else {
                    value = value.FormatColor(Color.red);
                }
                data.ItemGrid.RightDesc.Value = value;
                data.ItemGrid.SetItemID(item.Model.ItemID);
                // The background quality comes from the model's own type; other model types keep
                // their default background.
                if (item.Model is ResourcesModel) {
                    data.ItemGrid.SetBgNameByQuality(((ResourcesModel)item.Model).Quality);
                } else if (item.Model is GoodsModel) {
                    data.ItemGrid.SetBgNameByQuality(((GoodsModel)item.Model).Quality);
                }
            });
        }

        /// <summary>
        /// Redraws the level tab. Abilities are always listed. When the general is not training,
        /// only the queue use line is set. During training it sets the remaining time, the rate,
        /// the level labels, the exp bar and the training items.
        /// </summary>
        private void UpdateLevel() {
            GUpgradeLevelViewData upgradeLevelInfo = mGPVD.UpgradeLevelInfo;

            upgradeLevelInfo.Abilitys.Clear();
            foreach (CapacityType type in Capacitys) {
                upgradeLevelInfo.Abilitys.Add((string)Local.Ins["CAPACITY_NAME_" + type.GetName()] + "：" + CapacityTypes.ToString(type, general.GetFinalCapacity(type)));
            }
            
            upgradeLevelInfo.IsTraining.Value = mGS.CheckInTraining(general.ItemID);
            if (!upgradeLevelInfo.IsTraining) {
                string format = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_QUEUE_NUM_INFO");
                upgradeLevelInfo.QueueNum.Value = format.Formatx(mGS.GetTrainQueueUesdNum() + "/" + mGS.GetTrainQueueMaxNum());
            } else {
                Producer producer = mGS.GetProducer(general.ItemID);
                upgradeLevelInfo.TimeInfo.Value = producer.GetTaskInProduction().TotalRemain.FormatTimeSpan(false, "d", "h", "m", "s");
                // Maps training intensity 1, 2 and 3 to 100%, 120% and 150%; any other value shows
                // 200%.
                if (producer.GeneralIntensity == 1) {
                    upgradeLevelInfo.RateInfo.Value = "100%";
                } else if (producer.GeneralIntensity == 2) {
                    upgradeLevelInfo.RateInfo.Value = "120%";
                } else if (producer.GeneralIntensity == 3) {
                    upgradeLevelInfo.RateInfo.Value = "150%";
                } else {
                    upgradeLevelInfo.RateInfo.Value = "200%";
                }

                upgradeLevelInfo.Level.Value = "Lv." + general.Level;
                upgradeLevelInfo.ExpBar.UseAnime.Value = true;
                if (general.Level < general.TopLevel) {
                    upgradeLevelInfo.NextLevel.Value = "Lv." + (general.Level + 1);
                    upgradeLevelInfo.ExpBar.Update(general.Exp / (float)(general.MaxExp),general.Exp + "/" + general.MaxExp);
                } else {
                    upgradeLevelInfo.NextLevel.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TOP_LEVEL");
                    upgradeLevelInfo.ExpBar.Update(1, "-/-");
                }

                upgradeLevelInfo.ExpItems.RefreshDataList(mPS.GetGoodsModels(GoodsType.GENERAL_TRAINING_ADVANCE).ToList(), (GeneralGoodsItemViewData data, GoodsModel model) => {
                    long num = mPS.GetGoodsNum(model.ItemID);
                    data.ItemGrid.SetItemID(model.ItemID);
                    data.ItemGrid.SetBgNameByQuality(model.Quality);
                    data.ItemGrid.HasRightDesc.Value = true;
                    data.ItemGrid.RightDesc.Value = num.ToString();
                    data.Info.Value = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_EXP") + ("+" + model.ExtraNum).FormatColor(Qualitys.GetColor(Quality.GREEN));
                    data.ShowBuy.Value = (num == 0);
                });
            }
        }

        /// <summary>
        /// Goods, power and general changes all lead to a full UpdateInfo, while production events
        /// refresh only the level tab.
        /// </summary>
        public override void OnViewActivated() {
            mGEG.onGeneralUpgraded.AddHandler(GeneralUpgradedHandler);
            mGEG.onGeneralSkillUpgraded.AddHandler(GeneralSkillUpgradedHandler);
            mGEG.onGeneralUpgradeStar.AddHandler(GeneralUpgradeStarHandler);
            mGEG.onGeneralChanged.AddHandler(GeneralChangedHandler);
            mPEG.onGoodsChanged.AddHandler(GeneralChangedHandler);
            mProductionEventGroup.onTaskRemoved.AddHandler(OnTaskRemoved);
            mProductionEventGroup.onProduceStep.AddHandler(OnProduceStep);
            mPlayerEventGroup.onPowerChanged.AddHandler(GeneralChangedHandler);
        }
        /// <summary>
        /// Cancels the ability display job and removes every handler added in OnViewActivated.
        /// </summary>
        public override void OnViewDeactivate() {
            if (showJob != null) {
                showJob.Cancel();
                showJob = null;
            }
            mGEG.onGeneralUpgraded.RemoveHandler(GeneralUpgradedHandler);
            mGEG.onGeneralSkillUpgraded.RemoveHandler(GeneralSkillUpgradedHandler);
            mGEG.onGeneralUpgradeStar.RemoveHandler(GeneralUpgradeStarHandler);
            mGEG.onGeneralChanged.RemoveHandler(GeneralChangedHandler);
            mPEG.onGoodsChanged.RemoveHandler(GeneralChangedHandler);
            mProductionEventGroup.onTaskRemoved.RemoveHandler(OnTaskRemoved);
            mProductionEventGroup.onProduceStep.RemoveHandler(OnProduceStep);
            mPlayerEventGroup.onPowerChanged.RemoveHandler(GeneralChangedHandler);
        }

        private void GeneralSkillUpgradedHandler() {
            locked = false;
        }

        /// <summary>
        /// Only general-exp producers matter. The card name is updated even while locked, but the
        /// level tab is redrawn only when unlocked.
        /// </summary>
        private void OnProduceStep(Producer producer) {
            if (ProducerType.GENERAL_EXP == producer.Type) {
                mGPVD.General.Name.Value = (general.Name + " Lv." + general.Level).FormatColor(general.Quality.GetColor());
                if (!locked) {
                    UpdateLevel();
                }
            }
        }

        private void OnTaskRemoved(Producer producer) {
            if (ProducerType.GENERAL_EXP == producer.Type) {
                if (!locked) {
                    UpdateLevel();
                }
            }
        }

        private void GeneralChangedHandler() {
            if (!locked) {
                UpdateInfo(general.ItemID);
            }
        }

        /// <summary>
        /// The level upgrade reply shows gains on the level tab and releases the lock.
        /// </summary>
        private void GeneralUpgradedHandler() {
            if (showJob != null) {
                showJob.Cancel();
                showJob = null;
            }
            showJob = DoShowAbility(mGPVD.UpgradeLevelInfo.Abilitys).RunAsJob();
            locked = false;
        }

        /// <summary>
        /// The star reply shows gains on the star tab; it does not change the lock.
        /// </summary>
        private void GeneralUpgradeStarHandler() {
            if (showJob != null) {
                showJob.Cancel();
                showJob = null;
            }
            showJob = DoShowAbility(mGPVD.UpgradeStarInfo.Abilitys).RunAsJob();
        }

        /// <summary>
        /// Waits one frame, then lists each capacity and adds a green "+gain" wherever it rose
        /// above the snapshot in oldCapacityValues. For example, an attack of 100 before and 112
        /// now shows "+12". After three seconds the lines are rebuilt without gains.
        /// </summary>
        private IEnumerator<Yieldable> DoShowAbility(ObsList<string> abilitys) {
            yield return null;
            abilitys.Clear();
            for (int i=0; i<Capacitys.Count;i++) {
                CapacityType type = Capacitys[i];
                string value = (string)Local.Ins["CAPACITY_NAME_" + type.GetName()] + "：" + CapacityTypes.ToString(type, general.GetFinalCapacity(type));
                if (general.GetFinalCapacity(type) - oldCapacityValues[i] > 0) {
                    value += ("  +"+(CapacityTypes.ToString(type, general.GetFinalCapacity(type) - oldCapacityValues[i]))).FormatColor(Color.green);
                }
                abilitys.Add(value);
            }
            yield return Jobs.WaitSecond(3, true);
            abilitys.Clear();
            foreach (CapacityType type in Capacitys) {
                string value = (string)Local.Ins["CAPACITY_NAME_" + type.GetName()] + "：" + CapacityTypes.ToString(type, general.GetFinalCapacity(type));
                abilitys.Add(value);
            }
        }

        /// <summary>
        /// Adds one use of an item to the pending cost list, creating the list on the first use. A
        /// repeated item raises its count instead of adding an entry, so using item 5 twice and
        /// item 7 once gives the entries 5×2 and 7×1.
        /// </summary>
        private void AddCostGoodsDTO(int itemID) {
            if(dto == null) {
                dto = new CostStuffListDTO();
                dto.goodsList = new List<CostStuffDTO>();
            }

            CostStuffDTO goodsDTO = null;
            foreach (CostStuffDTO g in dto.goodsList) {
                if (itemID == g.itemID) {
                    goodsDTO = g;
                    goodsDTO.number++;
                    break;
                }
            }

            if (goodsDTO == null) {
                goodsDTO = new CostStuffDTO();
                goodsDTO.itemID = itemID;
                // Both id and itemID carry the item id.
                goodsDTO.id = itemID;
                goodsDTO.number = 1;
                dto.goodsList.Add(goodsDTO);
            }
        }
    }

}
