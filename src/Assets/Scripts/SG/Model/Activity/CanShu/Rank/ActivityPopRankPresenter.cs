/*
 * Fills the pop-up rank view's shared view data from the rank service once the view loads. The
 * rank type comes from the first load argument and is stored before any lookup. The presenter then
 * writes the title and field tip, the player's own-rank line, one row per rank entry, and a
 * description for the two cycle-count rank types.
 */
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityPopRankPresenter : Presenter
    {
        [Inject(false)]
        private ActivityPopRankViewData mViewData;
        [Inject(false)]
        private RankService mRankService;

        public ActivityPopRankPresenter() { }

        public override void OnViewLoaded(object[] args)
        {
            base.OnViewLoaded(args);
            // args[0] must be an SGRankType; a missing argument or one of another type throws
            // before any view data is written. The type is stored first because UpdateRankVD reads
            // it for both service lookups.
            mViewData.RankType.Value = (SGRankType)args[0];
            UpdateRankVD();
        }

        private void UpdateRankVD()
        {
            Assets.Src.SG.M.MRank.Domain.Rank rank = mRankService.GetRank(mViewData.RankType);
            // Both lookups use the same rank type; the model's Update also rewrites RankType,
            // Title and FieldTip from the model.
            mViewData.Update(mRankService.GetRankModel(mViewData.RankType));

            // Starts as the localized not-in-rank text and becomes the numeric rank only when
            // IsInRank is true. For example, rank 5 gives "5", which is formatted into the my-rank
            // template.
            string myRankStr = CommonExtensions.GetLan("RANK_VIEW_NOT_IN_RANK");
            if (rank.IsInRank())
            {
                myRankStr = rank.MyRank().Rank.ToString();
            }
            mViewData.MyRankDesc.Value = FFExtensions.Formatx(CommonExtensions.GetLan("RANK_VIEW_MY_RANK_DESC"), new object[] { myRankStr });

            // Rows are rebuilt from the rank's stream, and each row's Update receives the whole
            // rank together with its own item.
            mViewData.RankItemList.RefreshDataList(rank.Stream.ToList(), (RankItemViewData itemVD, RankItem item) =>
            {
                itemVD.Update(rank, item);
            });

            // Desc is set only for these two rank types; for any other type it keeps its previous
            // value, which is empty after Init.
            if (mViewData.RankType.Value == SGRankType.CYCLE_COUNT_PAY_RANK)
            {
                mViewData.Desc.Value = CommonExtensions.GetLan("ACTIVITY_RANK_CYCLE_COUNT_PAY_RANK_DESC");
            }
            else if (mViewData.RankType.Value == SGRankType.CYCLE_COUNT_CONSUME_RANK)
            {
                mViewData.Desc.Value = CommonExtensions.GetLan("ACTIVITY_RANK_CYCLE_COUNT_CONSUME_RANK_DESC");
            }
        }
    }
}
