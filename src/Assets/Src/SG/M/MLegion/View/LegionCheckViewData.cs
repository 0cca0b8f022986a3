/*
 * Holds the observable fields that a legion detail panel binds to. Init creates them with empty
 * text, Apply on and Applied off. LegionCheckPresenter writes every field; LegionID is a plain
 * property, so changing it raises no notification.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion.Domain;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCheckViewData : ViewData
    {
        

        public LegionCheckViewData() { }

        protected override void Init()
        {
            Name = NewVal<string>(string.Empty);
            ChairMan = NewVal<string>(string.Empty);
            Rank = NewVal<string>(string.Empty);
            Level = NewVal<string>(string.Empty);
            MemberNum = NewVal<string>(string.Empty);
            AcceptType = NewVal<string>(string.Empty);
            JoinDemand = NewVal<string>(string.Empty);

            Notice = NewVal<string>(string.Empty);
            // Apply and Applied start as opposites, matching the pair the presenter sets when the
            // player has no legion.
            Apply = NewVal<bool>(true);
            Applied = NewVal<bool>(false);
        }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> ChairMan { get; private set; }

        public ObsVal<string> Rank { get; private set; }

        public ObsVal<string> Level { get; private set; }

        public ObsVal<string> MemberNum { get; private set; }

        public ObsVal<string> AcceptType { get; private set; }

        public ObsVal<string> JoinDemand { get; private set; }

        public ObsVal<string> Notice { get; private set; }

        public ObsVal<bool> Apply { get; private set; }

        public ObsVal<bool> Applied { get; private set; }

        

        /// <summary>
        /// Read by LegionCheckPresenter.ApplyLegion; it stays 0 until UpdateInfo sets it.
        /// </summary>
        public long LegionID { get; set; }

    }
}
