/*
 * Row data for one coliseum record in the record list. Name is fixed in Init, and Update copies a
 * ColiseumRecord's ID, unread flag and time.
 */
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MColiseum.Domain;

namespace Assets.Src.SG.M.MColiseum.View.Record
{
    class ColiseumRecordItemViewData : ViewData
    {
        #region Overrides of ViewData

        protected override void Init()
        {
            Name = NewVal<string>("COLISEUM_RECORD_VIEW_ITEM_NAME_TEXT".GetLan());
            RecordID = NewVal<long>(0);
            Unread = NewVal<bool>(false);
            Time = NewVal<string>(string.Empty);
            Title = NewVal<string>(string.Empty);
        }

        #endregion
        
        public ObsVal<long> RecordID { get; private set; }
        public ObsVal<bool> Unread { get; private set; }
        public ObsVal<string> Time { get; private set; }
        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> Name { get; private set; }

        public void Update(ColiseumRecord record)
        {
            RecordID.Value = record.RecordID;
            Unread.Value = record.Unread;
            // Time is formatted into four two-digit fields, so the values 3, 7, 9 and 5 give 03-07
            // 09:05. Title and Name are not changed here.
            Time.Value = record.Time.FormatTimeSpan_MDHM("{0:D2}-{1:D2} {2:D2}:{3:D2}");
        }
    }
}
