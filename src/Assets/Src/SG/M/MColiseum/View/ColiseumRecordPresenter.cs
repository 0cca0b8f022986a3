/*
 * Drives the coliseum record panel from mailboxes. Each tab maps to a mail box type, and switching
 * tabs asks the mail service for that box. While the view is active, it listens for mailbox
 * changes and rebuilds the record list, count text and delete button state from the box the
 * selected tab points to. Entering the view always starts on the first tab.
 */
using System.Linq;

using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MMail.Domain;
using FF.IOC.Injection;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MMail.View;

namespace Assets.Src.SG.M.MColiseum.View.Record {
	
	/// <summary>Presenter for `ColiseumRecordView`.</summary>
	class ColiseumRecordPresenter:Presenter {
		
		/// <summary>Injected property of type `ColiseumRecordViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumRecordViewData mViewData;
		
		/// <summary>Injected property of type `MColiseum/ColiseumService`.</summary>
		[InjectAttribute(false)]
		private ColiseumService mColiseumService;
		
		/// <summary>Injected property of type `MMail/MailEventGroup`.</summary>
		[InjectAttribute(false)]
		private MailEventGroup mMailEG;
		
		/// <summary>Injected property of type `MMail/MailService`.</summary>
		[InjectAttribute(false)]
		private MailService mMailService;
		
		/// <summary>
		/// Tab state has to be updated first, because SelectMailBoxType reads the selected index
		/// back from the view data.
		/// </summary>
		public void SelectTab(int index) {
			mViewData.SelectTab(index);
            mMailService.RequestMailBox(SelectMailBoxType);
		}

        private MailBoxType SelectMailBoxType {
            get {
                // Splits a localized comma list into MailBoxType values and picks the one at the
                // selected tab index; with three types and tab 1 selected, the second type is
                // used. The list has to line up with the tab names, or the index can run past its
                // end.
                return "COLISEUM_RECORD_VIEW_MAIL_BOX_TYPE_LIST".GetLan().ToEnums<MailBoxType>(',').Stream().ToList()[mViewData.Tabbar.SelectedIndex];
            }
        }

        private void UpdateVD() {
            var recordList = GetNowMailBox().MailStream.ToList();
            mViewData.DelectBtnEnable.Value = SelectMailBoxType == MailBoxType.COLISEUM_MEMBER;
            mViewData.NumDesc.Value = "MAIL_VIEW_TOTAL_MAIL_NUM".GetLan()
                .Formatx(recordList.Count).AppendLine().Append(
                 "MAIL_VIEW_UNREAD_MAIL_NUM".GetLan().Formatx(GetNowMailBox().UnreadStream.Count()));
            mViewData.RecordList.RefreshDataList<Mail>(recordList, (vd, mail) => {
                vd.Update(mail);
            });
        }

        private MailBox GetNowMailBox() {
            return mMailService.GetMailBox(SelectMailBoxType);
        }

        public void DeleteAllRecord() {
            // An empty list opens no confirm box. The delete request is sent only after the player
            // confirms, with every listed record's MailID collapsed through ToString<long>(",").
            if (mViewData.RecordList.DataList.Count > 0) {
                ViewFacade.OpenNormalConfirmBox("COLISEUM_RECORD_VIEW_DELETE_ALL_RECORD_PROMPT".GetLan(), () => {
                    mMailService.DeleteAllMail(SelectMailBoxType, mViewData.RecordList.DataList.Stream().Map<long>(
                        record => record.MailID.Value
                    ).ToList().ToString<long>(","));
                });
            }
        }

        public void OpenColiseumReport(long mailID) {
            mMailService.ReadAndOpenMail(mMailService.GetMailBox(SelectMailBoxType).GetMail(mailID));
        }
		
		public override void OnViewEnter (object[] args)
		{
			base.OnViewEnter (args);
			SelectTab(0);
		}

        public override void OnViewActivated() {
            base.OnViewActivated();
            mMailEG.OnMailBoxChanged.AddHandler(OnMailBoxChanged);
            UpdateVD();
        }

        private void OnMailBoxChanged() {
            UpdateVD();
        }

        public override void OnViewDeactivate() {
            base.OnViewDeactivate();
            mMailEG.OnMailBoxChanged.RemoveHandler(OnMailBoxChanged);
        }
	}
}
