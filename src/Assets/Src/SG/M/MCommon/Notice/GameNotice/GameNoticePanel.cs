/*
 * Fills the game-notice popup's prefab. It sets the title and the confirm caption from localized
 * keys, then hands the notice list to a scroll panel.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MCommon.Notice.GameNotice;
using UnityEngine;
using UnityEngine.UI;

class GameNoticePanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text confirmBtnText;

    [SerializeField]
    private ScrollViewPanel scrollPanel;

    public void BindData(GameNoticeViewData vd)
    {
        title.text = CommonExtensions.GetLan("COMMON_GAME_NOTICE_TITLE");
        confirmBtnText.text = CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT");
        // Each row object the scroll panel creates must carry an ActivityNoticeItem component; the
        // lambda binds that row's data to it.
        scrollPanel.BindData<Assets.Src.SG.M.MActivity.View.Notice.ActivityNoticeItemViewData>(vd.NoticeList.DataList, (GameObject obj, ActivityNoticeItemViewData noticeVD) => {
            obj.GetComponent<ActivityNoticeItem>().BindData(noticeVD);
        });
    }
}
