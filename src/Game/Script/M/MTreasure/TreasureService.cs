/*
 * Manages a fixed row of treasure boxes and fills them with the awards from one hunt. Start must
 * run first: it reads the box count from the localized config, creates that many boxes indexed
 * from zero, maps each box model by its type and registers the service as a prompt provider.
 * OpenHuntTreasure starts one remote request at a time through the CanHunt flag. The job fills
 * each box by position and then fires the finish event. GetFuncPromptValue sums the time-cost
 * resources that treasure-system box models use.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MTreasure
{
    class TreasureService : MCommon.Base.BasicService, FuncPromptProvider
    {
        [Inject]
        private ItemService mItemService;

        [Inject]
        private TreasureBoxRemoteService mTreasureBoxRS;

        [Inject]
        private TreasureEventGroup mEventGroup;

        [Inject]
        private ResourcesService mResService;

        private DataSet<int, TreasureBox> BoxSet = new DataSet<int, TreasureBox>();

        private Dictionary<TreasureBoxType, TreasureBoxModel> modelMap;

        protected override IEnumerator<Yieldable> Start() {
            // The box count is read before the job moves to the assistant worker, so MAX_NUM is
            // set before any box is created.
            MAX_NUM = (int)Local.Ins["TREASURE_VIEW_MAX_AWARD_NUM"];
            yield return Jobs.Transfer("ASSISTANT");
            // Box indices run from 0 to MAX_NUM - 1, and ForEach later passes the same positions
            // as boxIndex.
            for (int idx = 0; idx < MAX_NUM; idx++) {
                TreasureBox box = new TreasureBox(idx);
                BoxSet.AddData(box);
            }
            modelMap = new Dictionary<TreasureBoxType, TreasureBoxModel>();
            var models = mItemService.GetItemModels<TreasureBoxModel>(SGItemType.TREASURE_BOX);
            foreach (var model in models) {
                // Dictionary.Add throws if two models share a BoxType, so each type must have only
                // one model.
                modelMap.Add(model.BoxType, model);
            }

            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.TREASURE);

            yield return Jobs.TransferEnd();
        }

        public IList<Award> GainAwardList { get; private set;}
        public IList<Award> ShowAwardList { get; private set; }

        public Stream<TreasureBox> BoxStream { get { return BoxSet.Stream; } }
        public TreasureBoxModel GetModel(TreasureBoxType type) {
            // The indexer throws for a type that has no model, and modelMap is null until Start
            // has run.
            return modelMap[type];
        }

        /// <summary>
        /// Defaults to false, so a caller must set it to true before the first hunt can start.
        /// </summary>
        public bool CanHunt { get; set; }
        public void OpenHuntTreasure(TreasureBoxType type, OpenTreasureType openType, int index) {
            if (CanHunt) {
                // Clearing the flag before the job starts makes repeat calls ignored while a
                // request is pending; the job sets it back to true whether the request succeeded
                // or not.
                CanHunt = false;
                DoOpenHuntTreasure(type, openType, index).RunAsJob();
            }
        }
        private IEnumerator<Yieldable> DoOpenHuntTreasure(TreasureBoxType type, OpenTreasureType openType, int index) {
            var result = mTreasureBoxRS.OpenHuntTreasure((int)type, (int)openType);
            yield return result;
            if (result.Succeed) {
                var award = result.Response.GetBody<HuntTreasureAwardDTO>();
                GainAwardList = mItemService.CreateAwardList(award.awardList);
                // When the server returns one award per box, each box gets its own award by
                // position and the display list is not used.
                if (GainAwardList.Count == MAX_NUM) {
                    BoxSet.ForEach((box, boxIndex) => { box.UpdateAward(GainAwardList[boxIndex]);});
                } else {
                    ShowAwardList = mItemService.CreateAwardList(award.displayList);
                    // For example, with four display entries and index 2, the gained award goes to
                    // position 2 and the later entries shift right; this step and the ones below
                    // need at least one gained award.
                    if (index < ShowAwardList.Count) {
                        ShowAwardList.Insert(index, GainAwardList[0]);
                    } else {
                        // If index is past the display list, the list is padded with the gained
                        // award until it holds MaxHuntTime entries.
                        while (ShowAwardList.Count < MaxHuntTime) {
                            ShowAwardList.Add(GainAwardList[0]);
                        }
                    }
                    // Any box beyond the display list also shows the gained award, so every box
                    // ends up with an award.
                    BoxSet.ForEach((box, boxIndex) => {
                        if (boxIndex >= ShowAwardList.Count) {
                            box.UpdateAward(GainAwardList[0]);
                        } else {
                            box.UpdateAward(ShowAwardList[boxIndex]);
                        }
                    });
                }
                mEventGroup.OnTreasureFinish.Trigger(this, type);
            }
            CanHunt = true;
        }

        private int MAX_NUM;

        public int MaxHuntTime {
            // Read from the localized config on every access and not cached.
            get { return (int)Local.Ins["TREASURE_VIEW_MAX_HUNT_NUM"]; }
        }

        public void ClearAwards() {
            BoxSet.ForEach(ClearAward);
        }
        /// <summary>
        /// A null award clears the box.
        /// </summary>
        private void ClearAward(TreasureBox box) {
            box.UpdateAward(null);
        }
        protected override void Stop() {
        }

        public int GetFuncPromptValue(FuncPromptType type) {
            switch (type) {
                // Only models that belong to the treasure system and have a time-cost resource
                // type count. Their resource amounts are summed, and any other prompt type returns
                // 0.
                case FuncPromptType.TREASURE: return (int)mItemService.GetItemModels<TreasureBoxModel>(SGItemType.TREASURE_BOX).Stream().Filter(model => {
                    return model.IsTreasureSys && model.HasCostTimeResType;
                }).Map(model => { return mResService.GetResourceNum(model.CostTimeResType); }).Sum();
            }
            return 0;
        }
    }
}
