/*
 * Fills the shared LegionCheckViewData from one ranking entry and forwards a join request for the
 * legion it shows. UpdateInfo must run first, because it stores the LegionID that ApplyLegion
 * later sends to LegionService. LegionCheckView binds this same injected view data to its panel.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MRank;
using FF.IOC.Injection;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MCommon;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MRank.Domain;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCheckPresenter : Presenter
    {
      
        [Inject]
        private LegionCheckViewData mLCVD;
        [Inject]
        private LegionService mLS;

        public LegionCheckPresenter() { }

        public void UpdateInfo(RankItem legion)
        {
            mLCVD.Name.Value = legion.LegionName;
            mLCVD.ChairMan.Value = legion.LegionChairman;
            mLCVD.Rank.Value = legion.Rank.ToString();
            mLCVD.Level.Value = legion.LegionLevel.ToString();
            mLCVD.MemberNum.Value = legion.LegionMemberNum + "/" + legion.LegionMaxMemberNum;

            // Only an accept type of exactly 1 selects the first text; every other value, 0
            // included, takes the second.
            if (legion.LegionAcceptType == 1)
            {
                mLCVD.AcceptType.Value = (string)Local.Ins["LEGION_INFO_ACCEPT_TYPE_1"];
            }
            else
            {
                mLCVD.AcceptType.Value = (string)Local.Ins["LEGION_INFO_ACCEPT_TYPE_2"];
            }

            // Both limits must be zero for the no-requirement text; a level limit of 10 with power
            // 0 still takes the formatted branch.
            if (legion.LegionLimitLevel == 0 && legion.LegionLimitPower == 0)
            {
                mLCVD.JoinDemand.Value = (string)Local.Ins["LEGION_INFO_JOIN_DEMAND_1"];
            }
            else
            {
                mLCVD.JoinDemand.Value = "LEGION_INFO_JOIN_DEMAND_2".GetLan().Formatx(legion.LegionLimitLevel, legion.LegionLimitPower.Format_resource());
            }

            mLCVD.Notice.Value = legion.LegionNotice;
         
            // A player already in a legion sees neither flag set. Otherwise exactly one of Apply
            // and Applied is true, depending on whether HasApplyLegion reports an application for
            // this LegionID.
            if (mLS.HasLegion)
            {
                mLCVD.Apply.Value = false;
                mLCVD.Applied.Value = false;
            }
            else
            {
                mLCVD.Apply.Value = !mLS.HasApplyLegion(legion.LegionID);
                mLCVD.Applied.Value = !mLCVD.Apply.Value;
            }
            mLCVD.LegionID = legion.LegionID;
        }

        public void ApplyLegion()
        {
            mLS.ApplyLegion(mLCVD.LegionID);
        }

      
        
    }
}
