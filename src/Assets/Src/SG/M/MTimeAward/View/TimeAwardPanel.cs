/*
 * A Unity component on the time award prefab that binds its serialized UI fields to
 * TimeAwardViewData observables in one call. IsOnlineAward shows either the online panel or the
 * power text, and CanGain shows either the gain button or the sure button. Both button labels are
 * set once from localization and are not bound.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;

class TimeAwardPanel : MonoBehaviour {

    [SerializeField]
    private Text titleText;

    [SerializeField]
    private GameObject onlineAwardPanel;

    [SerializeField]
    private Text powerAwardText;

    [SerializeField]
    private Text cdText;

    [SerializeField]
    private ScrollViewPanel scrollView;

    [SerializeField]
    private GameObject gainBtn;

    [SerializeField]
    private Text gainBtnText;

    [SerializeField]
    private GameObject sureBtn;

    [SerializeField]
    private Text sureBtnText;

    public void BindData(Assets.Src.SG.M.MTimeAward.View.TimeAwardViewData viewData) {
        titleText.BindText(viewData.Title);
        onlineAwardPanel.BindActive(viewData.IsOnlineAward);
        powerAwardText.gameObject.BindUnActive(viewData.IsOnlineAward);
        powerAwardText.BindText(viewData.PowerAwardInfo);
        cdText.BindText(viewData.OnlineAwardInfo);
        gainBtn.BindActive(viewData.CanGain);
        gainBtnText.text = CommonExtensions.GetLan("TIMEAWARD_GAIN_BTN");
        sureBtn.BindUnActive(viewData.CanGain);
        sureBtnText.text = CommonExtensions.GetLan("TIMEAWARD_SURE_BTN");
        // Each scroll item gets its AwardGrid bound to one AwardGridViewData entry from the award
        // list.
        scrollView.BindData(viewData.AwardList.DataList,
            (item, data) => item.GetComponent<AwardGrid>().BindData(data));
    }
}
