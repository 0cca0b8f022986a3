/*
 * Presents a peakedness rank tip: it reads the rank from the view arguments into the tip data and
 * shares that rank to two channels through the rank service.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PeakednessDataTipPresenter : Presenter
    {
        [Inject(false)]
        PeakednessDataTipVD mPeakednessDataTipVD;
        [Inject(false)]
        RankService mRankService;

        PeakednessDataRank mCurrPeakednessDataRank;

        public PeakednessDataTipPresenter()
            : base()
        { }

        public override void OnViewLoaded(object[] args)
        {
            // The first argument must be a PlayerPeakednessDataItemVD whose rank casts to
            // PeakednessDataRank; the rank is kept because both share methods read it.
            mCurrPeakednessDataRank = (PeakednessDataRank)((PlayerPeakednessDataItemVD)args[0]).PeakednessDataRank;
            mPeakednessDataTipVD.UpdatePeakednessDataTip(mCurrPeakednessDataRank);
        }

        /// <summary>
        /// Sends the stored rank type as an int together with a fixed language ID; OnViewLoaded
        /// must run first so the rank is set.
        /// </summary>
        public void ShareWorld()
        {
            int worldLanguageID = 105301;
            mRankService.SharePeakednessRank((int)(this.mCurrPeakednessDataRank.RankType), worldLanguageID);
        }

        public void ShareLegion()
        {
            int legionLanguageID = 105302;
            mRankService.SharePeakednessRank((int)(this.mCurrPeakednessDataRank.RankType), legionLanguageID);
        }
    }
}
