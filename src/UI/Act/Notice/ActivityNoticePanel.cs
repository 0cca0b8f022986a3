/*
 * Binds the notice list, and each cell's ActivityNoticeItem gets the matching notice entry from
 * the view data.
 */
using Assets.Src.SG.M.MActivity.View.Notice;
using UnityEngine;
using UnityEngine.UI;

class ActivityNoticePanel : ActivityBasicPanel
{
    public ListPanel noticeList;

    public void BindData(ActivityNoticeViewData vd)
    {
		noticeList.BindData (vd.NoticeList.DataList, (obj, noticeVD) => obj.GetComponent<ActivityNoticeItem> ().BindData (noticeVD));
    }
}
