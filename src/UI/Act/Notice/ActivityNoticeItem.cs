/*
 * Shows one notice entry by writing its title and detail notice into two public Text fields.
 */
using Assets.Src.SG.M.MActivity.View.Notice;
using UnityEngine;
using UnityEngine.UI;

class ActivityNoticeItem : MonoBehaviour
{
    public Text title;
    public Text detailDesc;

    public void BindData(ActivityNoticeItemViewData vd)
    {
        title.BindText(vd.Title);
        detailDesc.BindText(vd.DetailNotice);
    }
}
