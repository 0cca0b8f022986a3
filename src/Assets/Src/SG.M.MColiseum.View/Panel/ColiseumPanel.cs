/*
 * Fills the main Coliseum screen from one ColiseumViewData. BindData clones the tab bar template
 * onto the panel and binds the visible content panels, labels and opponent list. It then clones a
 * troop setup panel into troopContainer and keeps a reference to it. AddPointPos forwards to that
 * troop panel, so it only works after BindData has run at least once. Awake runs before any
 * binding and hides the count badge on the gain button.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MColiseum.View;
using UnityEngine.UI;
using UnityEngine;

//竞技场界面的组件
class ColiseumPanel: MonoBehaviour
{
    public GameObject tabbar;
    public List<GameObject> panelList;
    [SerializeField]
    private GameObject troopContainer, troopSetPanel;
    public Text challengeTime,CDTime,rankTip,nameTip,levelTip,powerTip,refreshBtnText,
                    winningStreak,periodRank,point,recordBtnText,pointBtnText,gainBtnText;
    public ScrollViewPanel scrollPanel;
    [SerializeField]
    private Button gainBtn;

    private TroopSetPanel mTroopSetPanel;

    private void Awake()
    {
        // Hides the number on the FuncPromptPanel attached to the gain button.
        gainBtn.GetComponent<FuncPromptPanel>().HideNum = true;
    }

    public void BindData(ColiseumViewData vd)
    {
        //客户端模板
        tabbar.Clone().AddTo(gameObject).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData(vd.Tabbar);

        // ContentVisible controls the active state of every panel in panelList together.
        panelList.BindAllActive(vd.ContentVisible);

        //Tip
        challengeTime.BindText(vd.ChallengeTime);
        CDTime.BindText(vd.CDTime);
        // The four column headers are set once from fixed localization keys instead of being
        // bound, so they stay the same when the view data changes.
        rankTip.text = "RANK_VIEW_RANK_TIP".GetLan();
        nameTip.text = "RANK_VIEW_NAME_TIP".GetLan();
        levelTip.text = "RANK_VIEW_LEVEL_TIP".GetLan();
        powerTip.text = "RANK_VIEW_POWER_TIP".GetLan();

        //Text
        refreshBtnText.BindText(vd.RefreshBtnText);
        recordBtnText.BindText(vd.RecordBtnText);
        pointBtnText.BindText(vd.PointBtnText);
        gainBtnText.BindText(vd.GainRewardBtnText);
        winningStreak.BindText(vd.WinningStreak);

        //Point
        point.BindText(vd.Point);
        periodRank.BindText(vd.PeriodRank);

        //ScrollList
        scrollPanel.BindData<ColiseumPlayerViewData>(vd.PlayerList.DataList,
            (GameObject obj,ColiseumPlayerViewData playerVD) => {
                obj.GetComponent<ColiseumPlayerItem>().BindData(playerVD);
            });

        //TroopSetPanel
        mTroopSetPanel = troopSetPanel.Clone().AddTo(troopContainer).GetComponent<TroopSetPanel>();
        mTroopSetPanel.gameObject.SetActive(true);
        mTroopSetPanel.BindData(vd.TroopSetVD);
    }

    public void AddPointPos(FormIndex index,Vector3 pos)
    {
        // mTroopSetPanel is only assigned in BindData, so calling this first fails on a null
        // reference.
        mTroopSetPanel.AddPointPos(index,pos);
    }
}
