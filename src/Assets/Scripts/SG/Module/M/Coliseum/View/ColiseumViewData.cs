/*
 * Observable data for the whole coliseum panel: the tab bar, header texts, opponent list and the
 * troop set used on the formation tab. Init builds the tabs from a comma-separated list and
 * creates every field. The presenter then calls the two Update overloads, one for coliseum info
 * and the player list and one for the formation.
 */
using System.Collections.Generic;
using FF;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MColiseum.View
{
    class ColiseumViewData : BasicTabbarPanelViewData
    {
        #region Overrides of ViewData

        protected override void Init()
        {
            base.Init();
            Title.Value = "COLISEUM_VIEW_TITLE".GetLan();

            "COLISEUM_VIEW_TAB_NAME_LIST".GetLan().SplitByChar(',').Stream().ForEach(key => Tabbar.AddTab(key, true));
            
            ContentVisible.SetPageCount(Tabbar.TabList.Count);
            
            WinningStreak = NewVal<string>(string.Empty);
            PeriodRank = NewVal<string>(string.Empty);
            Point = NewVal<string>(string.Empty);
            ChallengeTime = NewVal<string>(string.Empty);
            CDTime = NewVal<string>(string.Empty);
            PlayerList = NewData<ListViewData<ColiseumPlayerViewData>>();
            RefreshBtnText = NewVal("COLISEUM_VIEW_REFRESH_BTN_TEXT".GetLan());
            RecordBtnText = NewVal("COLISEUM_VIEW_RECORD_BTN_TEXT".GetLan());
            PointBtnText = NewVal("COLISEUM_VIEW_POINT_BTN_TEXT".GetLan());
            GainRewardBtnText = NewVal("COLISEUM_VIEW_GAIN_REWARD_BTN_TEXT".GetLan());

            TroopSetVD = NewData<TroopSetViewData>();
        }

        #endregion
        
        public ObsVal<string> WinningStreak { get; private set; }
        public ObsVal<string> PeriodRank { get; private set; }
        public ObsVal<string> Point { get; private set; }
        public ObsVal<string> ChallengeTime { get; private set; }
        public ObsVal<string> CDTime { get; private set; }
        public ListViewData<ColiseumPlayerViewData> PlayerList { get; private set; }
        public ObsVal<string> RefreshBtnText { get; private set; }
        public ObsVal<string> RecordBtnText { get; private set; }
        public ObsVal<string> PointBtnText { get; private set; }
        public ObsVal<string> GainRewardBtnText { get; private set; }
        
        public TroopSetViewData TroopSetVD { get; private set; }
        

        /// <summary>
        /// The period rank line stays empty unless the rank is above 0. A rank above the configured
        /// maximum is shown as a fixed text: for example, with a maximum of 100, rank 150 shows
        /// that text while rank 42 shows 42.
        /// </summary>
        public void Update(Coliseum coliseum, long myselfID)
        {
            WinningStreak.Value = "COLISEUM_VIEW_WINNING_STREAK_TEXT".GetLan().Formatx(coliseum.WinningStreak);;
            
            PeriodRank.Value = string.Empty;
            if (coliseum.PeriodRank > 0)
            {
                var rank = coliseum.PeriodRank.ToString();
                if (coliseum.PeriodRank > (int) Local.Ins["COLISEUM_VIEW_MAX_RANK"])
                {
                    rank = "COLISEUM_VIEW_MAX_RANK_DESC".GetLan();
                }
                PeriodRank.Value = "COLISEUM_VIEW_PERIOD_RANK_TEXT".GetLan().Formatx(rank);
            }

            // The player list refresh runs as a separate job, so the list may update after this
            // method returns.
            CommonExtensions.RunAsJob(DoUpdatePlayerList(coliseum, myselfID));
        }

        /// <summary>
        /// Each row is marked as the local player when its player ID equals myselfID.
        /// </summary>
        private IEnumerator<Yieldable> DoUpdatePlayerList(Coliseum coliseum, long myselfID)
        {
            yield return PlayerList.RefreshDataListAsync(coliseum.PlayerList,
                (vd, player) => { vd.Update(player, player.ID == myselfID); });
        }

        /// <summary>
        /// The false flag is passed on to UpdateTroopSetInfo. The dead weight text is cleared and
        /// the coliseum tip is set after that call, so these two values replace anything it set.
        /// </summary>
        public void Update(TroopTarget target, Form form, ICollection<FormPoint> points)
        {
            TroopSetVD.UpdateTroopSetInfo(target, form, points, false);
            TroopSetVD.TroopForm.DeadWeightDesc.Value = string.Empty;
            TroopSetVD.TroopForm.TipDesc.Value = "COLISEUM_VIEW_TROOP_TIP".GetLan();
        }
    }
}
