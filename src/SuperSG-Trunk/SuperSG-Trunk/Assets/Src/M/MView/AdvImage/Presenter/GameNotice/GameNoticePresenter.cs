/*
 * Fills the notice list from a properties text passed as the first view-load argument. Entries are
 * sorted by key in descending order and each value is split on '|'. The first two parts of each
 * value update one notice item, and the refresh runs as a background job.
 */
using System.Collections.Generic;

using FF.IOC.Injection;
using FF.Worker;
using FF.Event.Observable;

using Assets.Src.Core.Framework;

using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;

using Assets.Src.SG.M.MActivity.View.Notice;

namespace Assets.Src.SG.M.MCommon.Notice.GameNotice {
    class GameNoticePresenter : Presenter {

        [Inject]
        private GameNoticeViewData vd;

        private void UpdateVD(string text) {
            DoUpdateVD(text).RunAsJob();
        }

        private IEnumerator<Yieldable> DoUpdateVD(string text) {
            this.Debug("公告 -> {0}", text);
            Properties prop = new Properties(text);
            {
                // Each value must split into at least two '|'-separated parts, because i[0] and
                // i[1] are both read. The comparison is reversed (b before a) to give descending
                // key order.
                IList<IList<string>> result = prop.GetProperties().Stream()
                                       .Sort((a, b) => b.Key.CompareTo(a.Key))
                                       .Map<IList<string>>(i => ((string)prop[i.Key]).Split('|').Stream().ToList())
                                       .ToList();
                yield return vd.NoticeList.RefreshDataListAsync(result, (noticeVD, i) => noticeVD.Update(i[0], i[1]));
            }
        }

        public override void OnViewLoad(object[] args) {
            base.OnViewLoad(args);
            // args[0] must be the notice text as a string.
            UpdateVD((string)args[0]);
        }
    }
}
