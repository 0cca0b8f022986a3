/*
 * Observable state for the battle result screens: views bind to these properties, and code that
 * sets their values updates whatever is bound. Init creates each property once through NewVal,
 * NewData or NewSignal, so before anything is assigned, flags read false, numbers 0 and texts
 * empty, except AwardDesc, which starts with localized text. ShowTween is a signal rather than a
 * value; it only marks a moment to react to, and BattleFailContainer uses it to replay the award
 * reveal animation.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MBattle.View
{
    class BattleResultViewData : ViewData
    {

        public StarListViewData StarListVD { get; private set; }
        public ObsVal<bool> IsAtkWin { get; private set; }
        public ObsVal<string> AwardDesc { get; private set; }
        public ListViewData<AwardGridViewData> AwardList { get; private set; }
        public ObsVal<int> BattleMark { get; private set; }
        public ObsVal<int> AtkDispatchNumber { get; private set; }
        /// <summary>
        /// Loss figures are strings, unlike the int dispatch figures, so they can hold text
        /// prepared for display.
        /// </summary>
        public ObsVal<string> AtkLossNumber { get; private set; }
        public ObsVal<int> DefDispatchNumber { get; private set; }
        public ObsVal<string> DefLossNumber { get; private set; }
        public ObsVal<string> AtkDispatchNumDesc { get; private set; }
        public ObsVal<string> DefDispatchNumDesc { get; private set; }
        /// <summary>
        /// Carries an int with each trigger; the fail container's handler ignores it.
        /// </summary>
        public ObsSignal<int> ShowTween { get; private set; }
        /// <summary>
        /// Percent texts are what BattleFailContainer shows for losses; the plain loss strings
        /// above are not read there.
        /// </summary>
        public ObsVal<string> AtkLossNumberPercent { get; private set; }
        public ObsVal<string> DefLossNumberPercent { get; private set; }
        //战斗录像播放时显示的战胜者提示
        public ObsVal<string> ReplayAttackerDesc { get; private set; }
        public ObsVal<string> ReplayDefenderDesc { get; private set; }
        //播放录像，用于判断是否显示战胜者提示和隐藏部分btn
        public ObsVal<bool> IsReplay { get; private set; }
        //失败显示奖励
        public ObsVal<bool> ShowAward { get; private set; }
       

        protected override void Init()
        {

            StarListVD = NewData<StarListViewData>();
            StarListVD.Init(0,true);
            IsAtkWin = NewVal(false);
            // The localized description is read once here when Init runs; later changes to the
            // localization table do not update it.
            AwardDesc = NewVal<string>((string)Local.Ins["BATTLE_RESULT_AWARD_DESC"]);
            AwardList = NewData<ListViewData<AwardGridViewData>>();
            BattleMark = NewVal(0);
            AtkDispatchNumber = NewVal(0);
            AtkLossNumber = NewVal(string.Empty);
            DefDispatchNumber = NewVal(0);
            DefLossNumber = NewVal(string.Empty);
            AtkDispatchNumDesc = NewVal(string.Empty);
            DefDispatchNumDesc = NewVal(string.Empty);
            ShowTween = NewSignal<int>();
            AtkLossNumberPercent = NewVal(string.Empty);
            DefLossNumberPercent = NewVal(string.Empty);
            IsReplay = NewVal(false);
            ReplayAttackerDesc = NewVal(string.Empty);
            ReplayDefenderDesc = NewVal(string.Empty);
            ShowAward = NewVal(false);
            
        }

    }
}
