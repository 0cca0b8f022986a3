/*
 * Fills the prosperity pop-up's current and next level descriptions each time the view is entered,
 * using PlayerService for the level and the per-level numbers.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MPlayer.View.Prosperity
{
    class PlayerProsperityPresenter : Presenter
    {
        [Inject]
        private PlayerProsperityViewData mViewData;
        [Inject]
        private PlayerService mPlayerService;

        private void InitData()
        {
            int nowLevel = mPlayerService.GetProsperityLevel();
            mViewData.NowLevelDesc.Value = GetLevelDesc(nowLevel);
            mViewData.NextLevelDesc.Value = GetLevelDesc(nowLevel + 1);
        }

        /// <summary>
        /// Formats the localized template with the level, its prosperity number and a green "+N"
        /// soldier bonus. For example, a bonus of 200 gives "+200" as the third argument.
        /// </summary>
        private string GetLevelDesc(int level)
        {
            string desc = ((string)Local.Ins["PLAYER_PROSPERITY_LEVEL_DESC"]);
            string soilderNum = "+".Append(mPlayerService.GetProsperitySoilderNum(level)).FormatGreen();
            return desc.Formatx(level, mPlayerService.GetProsperityNumByLevel(level), soilderNum);
        }

        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);

            InitData();
        }
    }
}
