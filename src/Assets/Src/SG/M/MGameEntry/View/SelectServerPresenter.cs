/*
 * Loads all game entries from the auth service and turns them into paged tabs of TAB_PAGE_NUM
 * entries, a recommended entry and a recently used entry. The loading runs as a job that starts
 * when the view activates and is cancelled when it deactivates. Tab and entry clicks come in from
 * SelectServerView. They update the selected tab flags and the visible page, or store the chosen
 * entry on the auth service.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MGameEntry.View
{
    internal class SelectServerPresenter : Presenter
    {
        /// <summary>
        /// Page size shared by tab titles and the server slice; for example, 120 entries give tabs
        /// starting at 0, 50 and 100.
        /// </summary>
        public static readonly int TAB_PAGE_NUM = 50;

        [Inject(false)]
        SelectServerViewData mViewData;

        [Inject(false)]
        SG.System.AuthService mAuthService;

        /// <summary>
        /// Kept so OnViewDeactivate can cancel a load still in progress.
        /// </summary>
        FF.Worker.Job job;

        public SelectServerPresenter()
        {
        }

        public void SelectEntry(GameEntry entry)
        {
            mAuthService.GameEntry = entry;
        }

        /// <summary>
        /// The tabIndex argument is a tab's MinIndex, an entry offset such as 50, not its position
        /// in the list; exactly the tab with that offset is marked selected.
        /// </summary>
        public void SelectTab(int tabIndex)
        {
            mViewData.TabListVD.DataList.Stream().ForEach(i =>
            {
                i.Selected.Value = (int)i.MinIndex == tabIndex;
            });
            UpdateServerList();
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            job = GetAllEntry().RunAsJob();
        }

        /// <summary>
        /// Waits for the auth request, and on failure closes the view instead of showing an empty
        /// list.
        /// </summary>
        IEnumerator<FF.Worker.Yieldable> GetAllEntry()
        {
            var feedback = mAuthService.GetAllEntry();
            yield return feedback;
            if (feedback.Successful)
            {
                var allEntry = mAuthService.AllGameEntry.ToList();
                var newEntryList = allEntry.Stream().Filter(i => i.Online == OnlineType.NEW).ToList();
                // The recently used entry is updated even when the entry list is empty.
                mViewData.LatelyLoginServerVD.Update(mAuthService.LastGameEntry);
                if (allEntry.IsNotBlank())
                {
                    // Prefers the first entry whose Online is NEW, otherwise the first entry
                    // overall.
                    mViewData.RecommandServerVD.Update(newEntryList.IsNotBlank() ? newEntryList[0] : allEntry[0]);
                }
                IList<int> IntList = new List<int>();
                if (allEntry.IsNotBlank())
                {
                    // Collects page start offsets; with 120 entries this yields 0, 50 and 100, and
                    // with none it yields an empty list.
                    for (int i = 0; i < allEntry.Count; i += TAB_PAGE_NUM)
                    {
                        IntList.Add(i);
                    }
                }
                mViewData.TabListVD.RefreshDataList(IntList, (vd, tab) =>
                {
                    vd.Update(tab, TAB_PAGE_NUM);
                });
                // Selects the first page; with no entries no tab matches, and UpdateServerList
                // then finds no selected tab.
                SelectTab(0);
            }
            else
            {
                CloseView();
            }
        }

        void UpdateServerList()
        {
            // Takes the first selected tab; the null check skips the refresh when none is
            // selected.
            var tabVD = mViewData.TabListVD.DataList.Stream().Filter(i => (bool)i.Selected).GetFirst().Value;
            if (tabVD.IsNotNull())
            {
                // Shows entries from MinIndex up to TAB_PAGE_NUM; MinIndex 100 with 120 entries
                // gives entries 100 to 119.
                mViewData.ServerListVD.RefreshDataList(mAuthService.AllGameEntry.Skip((int)tabVD.MinIndex).Limit(TAB_PAGE_NUM).ToList(), (vd, entry) =>
                    {
                        vd.Update(entry);
                    });
            }
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            // Nulling the job after Cancel means a second deactivate does not cancel it again.
            if(job.IsNotNull())
            {
                job.Cancel();
                job = null;
            }
        }
    }
}
