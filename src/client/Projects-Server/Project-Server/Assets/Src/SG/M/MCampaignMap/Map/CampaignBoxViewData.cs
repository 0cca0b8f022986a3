/*
 * Display state for one chapter star box, refreshed by Update from a CampaignBox and the player's
 * current star total.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;
using FF.Worker;

namespace Assets.Src.SG.M.MCampaignMap.Map
{
    class CampaignBoxViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            ActionType = NewVal(CampaignActionType.GAIN_LOW_CHAPTER_AWARD);
            CanGain = NewVal(false);
            Gained = NewVal(false);
            StarNumStr = NewVal(string.Empty);
        }

        public ObsVal<CampaignActionType> ActionType { get; private set; }
        public ObsVal<bool> CanGain { get; private set; }
        public ObsVal<bool> Gained { get; private set; }
        public ObsVal<string> StarNumStr { get; private set; }

        public void Update(CampaignBox box, int nowStar)
        {
            ActionType.Value = box.Model.ActionType;
            // Claimable only when the box allows it and the player has at least the required
            // stars. With Star 9, nowStar 8 gives false and nowStar 9 gives true.
            CanGain.Value = box.CanGain && !(nowStar < box.Model.Star);
            Gained.Value = !box.CanGain;
            StarNumStr.Value = box.Model.Star.ToString();
        }
    }
}
