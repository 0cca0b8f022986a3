/*
 * Holds the record panel's state: a tab bar built from localized names, an observable count text,
 * a delete-button flag that starts false, and the list of mail rows.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MMail.Domain;

namespace Assets.Src.SG.M.MColiseum.View.Record {
	
	/// <summary>ViewData for `ColiseumRecordView`.</summary>
	class ColiseumRecordViewData:BasicTabbarPanelViewData {

        public ColiseumRecordViewData() {
        }
		
		protected override void Init ()
		{
			base.Init ();
			// After the title, tabs are added in the order of the comma-separated localized list.
			// The presenter maps tab index to mail box type by position, so both lists have to
			// stay in the same order.
			Title.Value = "COLISEUM_RECORD_VIEW_TITLE".GetLan ();
			"COLISEUM_RECORD_VIEW_TAB_NAME_LIST".GetLan().SplitByChar(',').Stream().ForEach(tab => 
				Tabbar.AddTab(tab)
			);
            NumDesc = NewVal<string> (string.Empty);
            DelectBtnEnable = NewVal<bool> (false);
            RecordList = NewData<ListViewData<MailInfoViewData>> ();
		}

        public void Update(IList<Mail> list) {
            // Refreshes the rows from the given mails, then formats the count text with the total
            // and the number whose IsUnread is true; for 5 mails with 2 unread, the arguments are
            // 5 and 2.
            RecordList.RefreshDataList(list, (vd, record) => vd.Update(record));
            NumDesc.Value = "COLISEUM_RECORD_VIEW_NUM_TEXT".GetLan().Formatx(list.Count, 
                list.Stream().Filter(record => record.IsUnread).Count());
        }

        public FF.Event.Observable.ObsVal<string> NumDesc {
            get;
            private set;
        }

        public FF.Event.Observable.ObsVal<bool> DelectBtnEnable {
            get;
            private set; 
        }

        public ListViewData<MailInfoViewData> RecordList {
            get;
            private set;
        }
	}
}
