/*
 * Main home screen HUD. BindData wires a HomeViewData's observables to the serialized widgets,
 * switches city and world widgets on ShowCity, fills the resource, activity and entry-queue lists,
 * and clamps typed world coordinates back into the view data. The activity and queue show/hide
 * buttons reveal or hide items one at a time through one shared DOTween sequence, paced by
 * TIME_GAP. A separate looping fade on the mission circle runs from OnEnable to OnDisable.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG;
using System;
using System.Linq;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.Core.Common;

class HomePanel :MonoBehaviour
{
    /// <summary>
    /// Static, so every HomePanel shares it. It is read from Local in Start and used by
    /// StartSequence as the pause in seconds after each toggled item.
    /// </summary>
    public static float TIME_GAP;

    [SerializeField]
    private GameObject homeTopPanel;
    [SerializeField]
    private GameObject activityPanel;
    [SerializeField]
    private GameObject leftPanel;
    [SerializeField]
    private GameObject worldUIPanel;
    [SerializeField]
    private Image playerIcon;
    [SerializeField]
    private Text playerNameText;
    [SerializeField]
    private Text playerLevelText;
    [SerializeField]
    private ProgressBarPanel expBar;
    [SerializeField]
    private ProgressBarPanel energyBar;
    [SerializeField]
    private GameObject city;
    [SerializeField]
    private GameObject cityCircle;
    [SerializeField]
    private GameObject world;
    [SerializeField]
    private GameObject worldCircle;
    [SerializeField]
    private ChatPromptPanel chatPromptpanel;
    [SerializeField]
    private GameObject missionPanel;
    [SerializeField]
    private GameObject missionCircle;
    [SerializeField]
    private Text missionNameText;
    [SerializeField]
    private Text missionConText;
    [SerializeField]
    private GameObject moreBtn;
    [SerializeField]
    private GameObject reduceBtn;
    [SerializeField]
    private List<GameObject> funcBtnList;

    [SerializeField]
    private GameObject showQueueBtn;
    [SerializeField]
    private GameObject hideQueueBtn;

    [SerializeField]
    private List<GameObject> queueItemList;

    [SerializeField]
    private GameObject showAcivityBtn;
    [SerializeField]
    private GameObject hideAcivityBtn;

    [SerializeField]
    private ListPanel activityContainerV;
    [SerializeField]
    private ListPanel activityContainerH;

    [SerializeField]
    private ListPanel resContainer;

    [SerializeField]
    private Text goldText;

    [SerializeField]
    private ListPanel vipLevelPanel;

    [SerializeField]
    private ListPanel powerPanel;

    [SerializeField]
    private Text worldLocXDesc;
    [SerializeField]
    private Text worldLocYDesc;
    [SerializeField]
    private InputField worldLocXInput;
    [SerializeField]
    private InputField worldLocYInput;

    [SerializeField]
    private GameObject attackBtn;
    [SerializeField]
    private GameObject mineBtn;
    [SerializeField]
    private GameObject comebackBtn;
    [SerializeField]
    private GameObject cityAttackedBtn;
    [SerializeField]
    private GameObject capitalAttackedBtn;
    [SerializeField]
    private GameObject qtBtn;
    [SerializeField]
    private GameObject stationBtn;
    [SerializeField]
    private GameObject beStationBtn;
    [SerializeField]
    private GameObject capitalWarBtn;


    [SerializeField]
    private Text attackTimeText;
    [SerializeField]
    private Text mineTimeText;
    [SerializeField]
    private Text comeBackTimeText;
    [SerializeField]
    private Text stationText;
    [SerializeField]
    private Text capitalWarText;

    [SerializeField]
    private GameObject assisterBtn;
    [SerializeField]
    private GameObject newBuildableBuildingTip;
    [SerializeField]
    private Text newBuildableBuildingDesc;
    [SerializeField]
    private Text newBuildableBuildingKnowBtnText;
    [SerializeField]
    private Text newBuildableBuildingGotoBtnText;
    [SerializeField]
    private GameObject legionEntry;

    [SerializeField]
    private SystemNoticePanel noticePanel;

    [SerializeField]
    private GameObject capitalWarApplyBtn;
    [SerializeField]
    private GameObject capitalWarReadyBtn;
        
    /// <summary>
    /// The running show/hide sequence, shared by the activity and queue buttons; StopSequence sets
    /// it to null when none is running.
    /// </summary>
    private Sequence sequence;

    /// <summary>
    /// Looping fade on missionCircle, built in OnEnable and killed in OnDisable, so a disabled
    /// panel leaves no tween running.
    /// </summary>
    private Sequence missionSequence;

    private void Start()
    {
        // TIME_GAP stays at its previous value, zero before any panel has started, until this
        // runs.
        TIME_GAP = (float)Local.Ins["HOME_ENTRY_QUEUE_ACTIVE_TIME"];
    }

    void OnEnable()
    {

        missionSequence = DOTween.Sequence();
        var missionCanvasGroup = missionCircle.GetComponent<CanvasGroup>();
        // Reset to fully visible each time, so the loop starts from alpha 1 even if the last kill
        // stopped it mid-fade.
        missionCanvasGroup.alpha = 1;
        // One cycle fades out over 0.4s and back in over 0.4s; SetLoops(-1) repeats it forever, so
        // only the kill in OnDisable ends it.
        missionSequence.Append(missionCanvasGroup.DOFade(0, 0.4f));
        missionSequence.Append(missionCanvasGroup.DOFade(1, 0.4f));
        missionSequence.SetLoops(-1);
        
    }

    void OnDisable()
    {
        if (missionSequence.IsNotNull())
        {
            // Killed without completing, so the alpha stays where the fade stopped until the next
            // OnEnable resets it.
            missionSequence.Kill(false);
            missionSequence = null;
        }
    }

    
    /// <summary>
    /// Binds every widget to the given view data. Most widgets then follow the observables, but the
    /// coordinate input texts and the assister texts are set only when this runs.
    /// </summary>
    public void BindData(HomeViewData homeViewData)
    {
        UpdatePlayer(homeViewData);
        UpdateShowPanel(homeViewData);
        UpdateFuncEntry(homeViewData);

        chatPromptpanel.BindData(homeViewData.ChatPromptVD);

        missionPanel.BindActive(homeViewData.ShowMission);
        missionNameText.BindText(homeViewData.MissionName);
        missionConText.BindText(homeViewData.MissionCon);
        missionCircle.BindActive(homeViewData.ShowMissionEffect);


        // ListPanel passes each item object and its data entry to the lambda. Resource items need
        // a HomeResourcesItem component and activity items a HomeActivityItem.
        resContainer.BindData(homeViewData.ResItemList.DataList, (item, data) =>
        {
            item.GetComponent<HomeResourcesItem>().numBar.BindData(data);
        });

        activityContainerV.BindData(homeViewData.ActivityListV.DataList, (item,data)=> {
            item.GetComponent<HomeActivityItem>().BindData(data); 
        });

        activityContainerH.BindData(homeViewData.ActivityListH.DataList, (item, data) => {
            item.GetComponent<HomeActivityItem>().BindData(data);
        });

        // Queue items are fixed in the scene; each looks up its own data in EntryQueueVD by the
        // Type set on its HomeEntryItem.
        queueItemList.Stream().ForEach(entry =>
        {
            var item = entry.GetComponent<HomeEntryItem>();
            item.BindData(homeViewData.EntryQueueVD.GetEntryVD(item.Type)); 
        });

        goldText.BindText(homeViewData.GoldInfo);

        UpdateAssisterPanel(homeViewData);
        noticePanel.BindActive(homeViewData.ShowCity);
        noticePanel.BindData(homeViewData.NoticePromptVD);

        capitalWarApplyBtn.BindActive(homeViewData.ShowCapitalWarApplyBtn);
        capitalWarReadyBtn.BindActive(homeViewData.ShowCapitalWarReadyBtn);
    }

    private void UpdateAssisterPanel(HomeViewData vd)
    {
        assisterBtn.BindActive(vd.IsShowAssisterBtn);
        newBuildableBuildingTip.BindActive(vd.IsShowNewBuildableBuilding);
        // These localized strings are assigned, not bound, so the texts change only when BindData
        // runs again.
        newBuildableBuildingDesc.text = ("HOME_ASSISTER_NEW_BUILDABLE_BUILDING_DESC").GetLan();
        newBuildableBuildingGotoBtnText.text = ("HOME_ASSISTER_NEW_BUILDABLE_BUILDING_GOTO_DESC").GetLan();
        newBuildableBuildingKnowBtnText.text = ("HOME_ASSISTER_NEW_BUILDABLE_BUILDING_KNOW_DESC").GetLan();
    }

    public void ShowActivityBtnClickHanlder()
    {
        // Stopping first completes any running sequence, so the items it was toggling reach their
        // final state before the new sequence is built.
        StopSequence();
        StartSequence(activityContainerV.ItemList, true);
        showAcivityBtn.SetActive(false);
        hideAcivityBtn.SetActive(true);
    }

    public void HideActivityBtnClickHandler()
    {
        StopSequence();
        // Copied before Reverse so the container's own ItemList keeps its order; hiding then goes
        // from the last item to the first.
        var list = new List<GameObject>(activityContainerV.ItemList);
        list.Reverse();
        StartSequence(list, false);
        showAcivityBtn.SetActive(true);
        hideAcivityBtn.SetActive(false);
    }

    public void ShowQueueBtnClickHanlder()
    {
        StopSequence();
        // Queue items are revealed in list order; the hide handler walks a reversed copy.
        StartSequence(queueItemList, true);
        showQueueBtn.SetActive(false);
        hideQueueBtn.SetActive(true);
    }

    public void HideQueueBtnClickHandler()
    {
        StopSequence();
        var list = new List<GameObject>(queueItemList);
        list.Reverse();
        StartSequence(list, false);
        showQueueBtn.SetActive(true);
        hideQueueBtn.SetActive(false);
    }

    private void UpdatePlayer(HomeViewData homeViewData)
    {
        playerIcon.BindSpriteName(homeViewData.PlayerIconName);
        playerNameText.BindText(homeViewData.PlayerNameInfo);
        playerLevelText.BindText(homeViewData.PlayerLevelInfo);

        expBar.BindData(homeViewData.ExpBar);
        energyBar.BindData(homeViewData.EnergyBar);

        vipLevelPanel.BindData(homeViewData.VIPLevelInfo,(item,data)=> {
            // The sprite name is the prefix plus the entry, so an entry of 5 gives VIP-vip_5;
            // power entries use the power-zhanli_ prefix the same way.
            item.GetComponent<SpriteText>().UpdateIcon("VIP-vip_"+data, true);
        });

        powerPanel.BindData(homeViewData.PowerInfo, (item, data) => {
            item.GetComponent<SpriteText>().UpdateIcon("power-zhanli_"+data, true);
        });
        
    }

    private void UpdateShowPanel(HomeViewData homeViewData)
    {
        // When ShowCity is true, the city HUD, city button and city circle show. BindUnActive
        // shows the world UI, world button and world circle only when it is false.
        homeTopPanel.BindActive(homeViewData.ShowCity);
        activityPanel.BindActive(homeViewData.ShowCity);
        leftPanel.BindActive(homeViewData.ShowCity);
        worldUIPanel.BindUnActive(homeViewData.ShowCity);
        legionEntry.BindActive(homeViewData.ShowLegionEntry);

        city.BindActive(homeViewData.ShowCity);
        cityCircle.BindActive(homeViewData.ShowCity);
        world.BindUnActive(homeViewData.ShowCity);
        worldCircle.BindUnActive(homeViewData.ShowCity);

        worldLocXDesc.BindText(homeViewData.WorldLocXDesc);
        worldLocYDesc.BindText(homeViewData.WorldLocYDesc);


        // Seeded once from the current position, X from Col and Y from Row; later position changes
        // don't rewrite these fields.
        worldLocXInput.text = homeViewData.WorldPosInput.Value.Col + "";
        worldLocYInput.text = homeViewData.WorldPosInput.Value.Row + "";

        cityAttackedBtn.BindActive(homeViewData.ShowCityAttackedBtn);
        capitalAttackedBtn.BindActive(homeViewData.ShowCapitalAttackedBtn);
        beStationBtn.BindActive(homeViewData.ShowBeStationBtn);
        qtBtn.BindActive(homeViewData.ShowQTBtn);
        attackBtn.BindActive(homeViewData.ShowAttackBtn);
        mineBtn.BindActive(homeViewData.ShowMineBtn);
        comebackBtn.BindActive(homeViewData.ShowComeBackBtn);
        stationBtn.BindActive(homeViewData.ShowStationBtn);
        capitalWarBtn.BindActive(homeViewData.ShowCapitalWarBtn);

        // All three world-queue time labels show the same WorldQTTimeText.
        attackTimeText.BindText(homeViewData.WorldQTTimeText);
        mineTimeText.BindText(homeViewData.WorldQTTimeText);
        comeBackTimeText.BindText(homeViewData.WorldQTTimeText);
        stationText.BindText(homeViewData.WorldStationText);
        capitalWarText.BindText(homeViewData.CapitalWarText);

        // Text that is not an int, including an empty field, becomes 0. The value is then clamped
        // to 0..MaxCol, written back to the field and stored in WorldPosInput with the Row kept.
        // With a MaxCol of 1200, typing 1500 gives 1200, and -3 gives 0.
        worldLocXInput.onValueChanged.AddListener(input =>
        {
            int value;
            if (!Int32.TryParse(input, out value))
            {
                value = 0;
            }
            int max = Convert.ToInt32(homeViewData.WorldArea.Value.MaxCol);
            if (value < 0)
            {
                value = 0;
            }
            else if(value > max)
            {
                value = max;
            }
            worldLocXInput.text = string.Empty + value;
            var pos = homeViewData.WorldPosInput.Value;
            homeViewData.WorldPosInput.Value = FF.Common.Pos.Create(value, pos.Row);
        });

        // Same as the X input, but clamps to 0..MaxRow and replaces only the Row of WorldPosInput.
        worldLocYInput.onValueChanged.AddListener(input =>
        {
            int value;
            if (!Int32.TryParse(input, out value))
            {
                value = 0;
            }
            int max = Convert.ToInt32(homeViewData.WorldArea.Value.MaxRow);
            if (value < 0)
            {
                value = 0;
            }
            else if (value > max)
            {
                value = max;
            }
            worldLocYInput.text = string.Empty + value;
            var pos = homeViewData.WorldPosInput.Value;
            homeViewData.WorldPosInput.Value = FF.Common.Pos.Create(pos.Col,value);
        });
    }

    private void UpdateFuncEntry(HomeViewData homeViewData)
    {
        // When ShowMore is true, the more button hides and the reduce button and every function
        // button show; when it is false, the reverse.
        moreBtn.BindUnActive(homeViewData.ShowMore);
        reduceBtn.BindActive(homeViewData.ShowMore);
        foreach (GameObject btn in funcBtnList)
        {
            btn.BindActive(homeViewData.ShowMore);
        }
    }

    private void StartSequence(List<GameObject> list, bool showQueue)
    {
        // Each call builds a new sequence in the shared field; every caller stops the old one
        // first, so only one runs at a time.
        sequence = DOTween.Sequence();
        list.Stream()
            .Filter(item => item.activeInHierarchy != showQueue)
            .ForEach(item =>
        {
            sequence.AppendCallback(()=> { item.gameObject.SetActive(showQueue); });
            sequence.AppendInterval(TIME_GAP);
        });

        // On completion the sequence clears itself from the field through StopSequence.
        sequence.OnComplete(StopSequence);
        sequence.Play();
    }

    private void StopSequence()
    {
        if (sequence.IsNotNull())
        {
            // Kill(true) completes before killing, so pending SetActive callbacks fire at once and
            // every item ends in its target state.
            sequence.Kill(true);
            sequence = null;
        }
    }


}
