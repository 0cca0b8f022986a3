/*
 * Holds the capital-occupy activity's view data: a map from capital mark to an observable occupant
 * name, and a list of info entries.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.CapitalOccupy
{
    internal class ActivityCapitalOccupyViewData : ActivityBasicViewData
    {
        #region Properties

        public ObsDictionary<CapitalMark, ObsVal<string>> OccupyNameMap { get; private set; }

        public ListViewData<ActivityCapitalOccupyInfoViewData> InfoList { get; private set; }

        #endregion

        #region Methods

        protected override void Init()
        {
            base.Init();
            OccupyNameMap = NewDic<CapitalMark, ObsVal<string>>();
            InfoList = NewData<ListViewData<ActivityCapitalOccupyInfoViewData>>();
        }

        /// <summary>
        /// Adds an empty-string observable the first time a mark is requested, so callers can bind
        /// to a name before any value is known; later calls return the stored entry.
        /// </summary>
        public ObsVal<string> GetOccupyName(CapitalMark mark)
        {
            if (!OccupyNameMap.ContainsKey(mark))
            {
                OccupyNameMap.Add(mark, NewVal(string.Empty));
            }
            return OccupyNameMap.Get(mark);
        }

        #endregion
    }
}
