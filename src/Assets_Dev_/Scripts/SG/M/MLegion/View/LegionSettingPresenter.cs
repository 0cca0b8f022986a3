/*
 * Moves legion join settings between LegionService and the settings form data. UpdateInfo fills
 * the form from the current legion: a limit above 0 turns its toggle on, and its number is written
 * as text. ChangeSetting reads the form back into a LegionSettingDTO and passes it to the service.
 * LegionSettingView calls UpdateInfo after its panel loads and ChangeSetting when the save button
 * is clicked.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using System;
namespace Assets.Src.SG.M.MLegion.View
{
    class LegionSettingPresenter : Presenter
    {
        [Inject(false)]
        LegionSettingViewData mLSVD;

        [Inject(false)]
        LegionService ls;

        public void UpdateInfo()
        {
            // The two join flags are always set as opposites so exactly one radio option is on.
            if (ls.Legion.AccpetType == LegionAcceptType.AUTO)
            {
                mLSVD.AutoJoin.Value = true;
                mLSVD.NotAutoJoin.Value = false;
            }
            else
            {
                mLSVD.AutoJoin.Value = false;
                mLSVD.NotAutoJoin.Value = true;
            }
            mLSVD.LevelToggle.Value = (ls.Legion.AcceptLevelLimit > 0);
            mLSVD.LevelInput.Value = ls.Legion.AcceptLevelLimit.ToString();
            mLSVD.PowerToggle.Value = ls.Legion.AcceptPowerLimit > 0;
            mLSVD.PowerInput.Value = ls.Legion.AcceptPowerLimit.ToString();
            mLSVD.NoticeInput.Value = ls.Legion.Notice;
        }

        public void ChangeSetting()
        {
            LegionSettingDTO newDto = new LegionSettingDTO();
            // AutoJoin maps to acceptType 1 and everything else to 2; NotAutoJoin is not read
            // here.
            if (mLSVD.AutoJoin)
            {
                newDto.acceptType = 1;
            }
            else
            {
                newDto.acceptType = 2;
            }

            // A limit is written only when its toggle is on and the text parses as an int. Input
            // such as "abc", or a toggle that is off, leaves that DTO field as constructed.
            if (mLSVD.LevelToggle)
            {
                int levelLimit;
                if (int.TryParse(mLSVD.LevelInput.Value, out levelLimit))
                {
                    newDto.levelLimit = levelLimit;
                }
            }

            if (mLSVD.PowerToggle)
            {
                int powerLimit;
                if (int.TryParse(mLSVD.PowerInput.Value, out powerLimit))
                {
                    newDto.powerLimit = powerLimit;
                }
            }
            // Shielded words in the notice are replaced before the DTO is sent.
            newDto.notice = ShieldWordUtil.ReplaceShieldWord(mLSVD.NoticeInput.Value);
            ls.ChangeLegionSetting(newDto);
        }
    }
}
