/*
 * Holds the observable state of an activity rank screen: the rank type, button, time and
 * description texts, two panel visibility flags, and lists of rank rows and awards. Init creates
 * each value with its default. Update copies the title, type and field tip from a rank model.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using Assets.Src.Core.Common;
namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityRankViewData : ActivityBasicViewData
    {

        public ObsVal<SGRankType> RankType { get; private set; }

        public ObsVal<string> DescBtnText { get; private set; }

        public ObsVal<string> RankBtnText { get; private set; }

        public ObsVal<string> TimeDesc { get; private set; }

        public ObsVal<string> MyRankDesc { get; private set; }

        public ObsVal<string> FieldTip { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<bool> ShowDescPanel { get; private set; }

        public ObsVal<bool> ShowRankPanel { get; private set; }

        public ListViewData<RankItemViewData> RankItemList { get; private set; }

        public ListViewData<RankAwardViewData> AwardList { get; private set; }

        public ActivityRankViewData() { }

        protected override void Init()
        {
            base.Init();
            // Starts as LEGION_RANK until a presenter or Update sets the real type.
            RankType = NewVal(SGRankType.LEGION_RANK);
            DescBtnText = NewVal<string>(CommonExtensions.GetLan("ACTIVITY_RANK_TYPE_DESC_BTN_TEXT"));
            RankBtnText = NewVal(string.Empty);
            TimeDesc = NewVal(string.Empty);
            MyRankDesc = NewVal(string.Empty);
            FieldTip = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
            // By default the description panel is shown and the rank panel is hidden.
            ShowDescPanel = NewVal(true);
            ShowRankPanel = NewVal(false);
            RankItemList = NewData<ListViewData<RankItemViewData>>();
            AwardList = NewData<ListViewData<RankAwardViewData>>();
        }

        /// <summary>
        /// Overwrites RankType with the model's type, so any RankType value set earlier is replaced
        /// by the one the model reports.
        /// </summary>
        public void Update(RankModel rankModel)
        {
            Title.Value = rankModel.Title;
            RankType.Value = rankModel.RankType;
            FieldTip.Value = rankModel.RankTypeTip;
        }
    }
}
