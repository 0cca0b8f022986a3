/*
 * Holds one row of a gift or mission list: observable id, name, gain text, progress text, button
 * label and flags, plus an award grid. Update(Gift, ...) fills it from a gift, using the bag's
 * current value and bought flag. Update(Mission) fills it from a mission and its first condition.
 * Each overload sets its own kind flag, IsGift or IsMissionGift, and neither overload clears the
 * other.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.Gift
{
    internal class ActivityGiftItemViewData : ViewData
    {
        #region Properties

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> GainDesc { get; private set; }

        public ObsVal<bool> ShowGainDesc { get; private set; }

        public ObsVal<string> ProBarText { get; private set; }

        public ObsVal<string> GainBtnText { get; private set; }

        public ObsVal<bool> CanGain { get; private set; }

        public ObsVal<bool> ShowGainBtn { get; private set; }

        public ObsVal<bool> ShowChargeBtn { get; private set; }

        public ObsVal<bool> IsGift { get; private set; }

        public ObsVal<bool> IsMissionGift { get; private set; }

        public AwardGridListViewData AwardList { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Defaults before any Update: empty texts, the gain button shown, and the charge button
        /// and both kind flags off.
        /// </summary>
        protected override void Init()
        {
            ItemID = NewVal(0);
            Name = NewVal(string.Empty);
            GainDesc = NewVal(string.Empty);
            ShowGainDesc = NewVal(false);
            ProBarText = NewVal(string.Empty);
            GainBtnText = NewVal(string.Empty);
            CanGain = NewVal(false);
            ShowGainBtn = NewVal(true);
            ShowChargeBtn = NewVal(false);
            IsGift = NewVal(false);
            IsMissionGift = NewVal(false);
            AwardList = NewData<AwardGridListViewData>();
        }

        public void Update(Domain.Gift.Gift gift, long currValue, bool buyed)
        {
            IsGift.Value = true;
            ItemID.Value = gift.ItemID;
            Name.Value = gift.Name;
            GainDesc.Value = gift.Model.GainDesc;
            ShowGainDesc.Value = gift.Model.GainDesc.IsNotBlank();
            // Clamps the current value to the target, so the text never passes it; for example,
            // current 150 with expected 100 reads 100/100.
            if (currValue > gift.Model.ExpectValue)
                currValue = gift.Model.ExpectValue;
            var progress = currValue.ToString().AppendSlash().Append(gift.Model.ExpectValue);
            // The progress text is red while under the target and green once the target is
            // reached.
            if (currValue < gift.Model.ExpectValue) progress = progress.FormatRed();
            else progress = progress.FormatGreen();
            ProBarText.Value = progress;
            // Claiming needs all three: the bag was bought, the gift is still claimable, and the
            // target is reached.
            CanGain.Value = buyed && gift.CanGain && !(currValue < gift.Model.ExpectValue);
            // The label follows gift.CanGain alone, so a gift that cannot be claimed yet still
            // shows the reward label.
            if (gift.CanGain)
            {
                GainBtnText.Value = "COMMON_REWARD_BTN_TEXT".GetLan();
            }
            else
            {
                GainBtnText.Value = "COMMON_REWARD_GAINED_BTN_TEXT".GetLan();
            }
            AwardList.Update(gift.AwardList);
        }

        public void Update(Mission mission)
        {
            IsMissionGift.Value = true;
            ItemID.Value = mission.ItemID;
            Name.Value = mission.Model.Desc;
            
            // Only the first condition drives progress; if there is none, ProBarText keeps its
            // previous value.
            var condition = mission.ConditionList.Stream().GetFirst().Value;
            if (condition.IsNotNull())
            {
                var currValue = condition.Current;
                if (currValue > condition.Expect)
                    currValue = condition.Expect;
                // The text uses the condition's display strings, while the color comes from the
                // clamped numeric values.
                var progress = condition.ShowCurrent.AppendSlash().Append(condition.ShowExpect);
                if (currValue < condition.Expect) progress = progress.FormatRed();
                else progress = progress.FormatGreen();
                ProBarText.Value = progress;
            }
            
            // CanGain follows IsFinished and the label follows IsRewarded; GainDesc visibility and
            // the button flags are left as they were.
            CanGain.Value = mission.IsFinished;
            if (mission.IsRewarded)
            {
                GainBtnText.Value = "COMMON_REWARD_GAINED_BTN_TEXT".GetLan();
            }
            else
            {
                GainBtnText.Value = "COMMON_REWARD_BTN_TEXT".GetLan();
            }
            AwardList.Update(mission.AwardList);
        }
        #endregion
    }
}
