/*
 * Builds the activity window from an ActivityViewData. It drops placed panels whose activity type
 * is absent from TypeIndexMap, then clones one panel per gift, mission gift, period-rank and
 * soldier-dial model. It sorts all panels by TypeIndexMap and binds each one to view data. The
 * sorted panels are matched to ModelList by index, and tab items are also found by ModelList
 * index, so ModelList, TypeIndexMap and the tabbar must share one order. The kind flags set when
 * cloning (IsGift, IsMissionGift, IsPeriodRank, SoldierDial) decide which component and view data
 * each panel binds.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.View.Gift;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Visual;
using UnityEngine;

internal class ActivityPanel : MonoBehaviour
{
    [SerializeField]
    private TabbarPanel tabbar;

    /// <summary>
    /// Panels placed in the prefab, each tagged with an ActivityType. Entries whose type is missing
    /// from the view data are removed from this list and RemoveSelf is called on their objects, so
    /// a later BindData cannot bring them back.
    /// </summary>
    [SerializeField]
    private List<ActivityBasicPanel> allPanelList;

    [SerializeField]
    private GameObject panelContainer;

    /// <summary>
    /// Template cloned once per non-GROW_GIFT gift model and once per mission gift model; it needs
    /// ActivityBasicPanel and ActivityGiftBagPanel components.
    /// </summary>
    [SerializeField]
    private GameObject giftBagPanel;

    /// <summary>
    /// Template cloned once per period-rank model; it needs an ActivityPeriodRankPanel component.
    /// </summary>
    [SerializeField]
    private GameObject periodRankPanel;

    /// <summary>
    /// Template cloned once per soldier-dial model; it needs an ActivitySoldierDialPanel component.
    /// </summary>
    [SerializeField]
    private GameObject soldierDialPanel;

    public void BindData(ActivityViewData vd)
    {
        // 根据传进来的数据, 移除不属于该vd中的panel
        IList<ActivityBasicPanel> removeList = allPanelList.Stream()
            .Filter(i => !vd.TypeIndexMap.ContainsKey(i.ActivityType))
            .ToList();
        // The panels to drop are collected into a list first, so allPanelList is not modified
        // while it is being streamed.
        removeList.Stream()
            .ForEach(i => {
                allPanelList.Remove(i);
                i.gameObject.RemoveSelf().Back();
            });

        // 初始化每一个panel
        IList<ActivityBasicPanel> panelList =
            allPanelList.Stream()
                .Peek(i => i.SetActive(false))  // 默认全部隐藏,之后重新显示
                .ToList();

        // 添加礼包的panel, 这里有点hard code
        vd.ModelList.Stream()
            .Filter(i => (i.IsGift && i.GiftType != GiftType.GROW_GIFT) || i.IsMissionGift)
            .ForEach(i => 
            {
                // panelList starts with the surviving placed panels, all hidden, and clones are
                // appended after them; GROW_GIFT models get no clone, so their panel must already
                // be in allPanelList.
                ActivityBasicPanel panel = giftBagPanel.Clone().AddTo(panelContainer).GetComponent<ActivityBasicPanel>();
                panel.ActivityType = i.Type;
                panel.IsGift = i.IsGift;
                panel.IsMissionGift = i.IsMissionGift;
                // Only one of MissionType and GiftType is copied, with mission taking precedence,
                // while IsGift and IsMissionGift are both copied as they are.
                if (i.IsMissionGift)
                    panel.MissionType = i.MissionType;
                else if (i.IsGift)
                    panel.GiftType = i.GiftType;
                panelList.Add(panel);
            });

        // 添加周期排行的panel
        vd.ModelList.Stream()
            .Filter(i => i.IsPeriodRank)
            .ForEach(i =>
            {
                // Each period-rank model gets its own clone, tagged with its type and RankType.
                ActivityBasicPanel panel = periodRankPanel.Clone().AddTo(panelContainer).GetComponent<ActivityBasicPanel>();
                panel.ActivityType = i.Type;
                panel.IsPeriodRank = true;
                panel.RankType = i.RankType;
                panelList.Add(panel);
            });

        // 添加军玲号码牌的panel
        vd.ModelList.Stream()
            .Filter(i => i.SoldierDial)
            .ForEach(i =>
            {
                ActivityBasicPanel panel = soldierDialPanel.Clone().AddTo(panelContainer).GetComponent<ActivityBasicPanel>();
                panel.ActivityType = i.Type;
                panel.SoldierDial = true;
                panelList.Add(panel);
            });

        // 绑定tabbar
        tabbar.BindData(vd.Tabbar);
        // 这里对tabbar的每一个item特地添加一个FuncPromptPanel, 并且是否显示红点, 否则需要对所有活动的类型都要做判定
        vd.ModelList.Stream()
            .ForEach(i => {
                // Tabs are looked up by ModelList position, so the tabbar is expected to hold tabs
                // in ModelList order; IndexOf returns the first match, so a model listed twice
                // configures the same tab twice.
                GameObject tabItem = tabbar.GetTabItem(vd.ModelList.IndexOf(i));
                // The FuncPromptPanel is added only if absent, so on later calls the existing
                // component is reused and keeps any field this call does not write.
                if (tabItem.GetComponent<FuncPromptPanel>().IsNull())
                    tabItem.AddComponent<FuncPromptPanel>();

                FuncPromptPanel panel = tabItem.GetComponent<FuncPromptPanel>();
                // Branches are checked in order: mission gift, then period rank, then
                // FuncPromptType; a model that matches none, with FuncPromptType NULL, leaves the
                // prompt unchanged.
                if (i.IsMissionGift)
                {
                    panel.MissionValue = true;
                    panel.MissionType = i.MissionType;
                    panel.MissionState = MissionState.FINISHED;
                }
                else if (i.IsPeriodRank)  
                {
                    panel.ActivityRank = true;
                    panel.RankType = i.RankType;
                    panel.HideNum = true;
                }
                else if (i.FuncPromptType != FuncPromptType.NULL)
                    panel.Type = i.FuncPromptType;
            });
        
        // panelList的顺序可能发生了变化, 需要按照vd的typeIndexMap的顺序重新排序
        panelList = panelList.Stream()
            .Sort((a, b) => vd.TypeIndexMap.Get(a.ActivityType) - vd.TypeIndexMap.Get(b.ActivityType))
            .ToList();
        
        // 最后绑定panel的ContentVisible
        panelList.Stream()
            .Map(panel => panel.gameObject)
            .ToList()
            .BindAllActive(vd.ContentVisible);

        // 绑定每一个panel的数据
        panelList.Stream()
            .ForEach(panel => {
                // By this point panelList is sorted by TypeIndexMap, lower index first because the
                // comparer subtracts indexes, and BindAllActive has shown or hidden every panel
                // from ContentVisible. panelList[k] is paired with ModelList[k]. For example, with
                // NOTICE at 0 and ROULETTE at 1, the roulette panel sits at k = 1 and takes
                // ModelList[1], so ModelList needs the same order and count.
                ActivityModel model = vd.ModelList[panelList.IndexOf(panel)];
                if (panel.IsGift)   //礼包类型
                {
                    // GROW_GIFT panels bind through ActivityInvestGiftBagPanel; the as cast yields
                    // null when GetGiftBagVD returns anything other than ActivityInvestViewData.
                    if (panel.GiftType == GiftType.GROW_GIFT)
                        panel.GetComponent<ActivityInvestGiftBagPanel>()
                             .BindData((vd.GetGiftBagVD(model) as ActivityInvestViewData));
                    else 
                        panel.GetComponent<ActivityGiftBagPanel>()
                             .BindData(vd.GetGiftBagVD(model));
                }
                else if (panel.IsMissionGift)   // 任务礼包
                {
                    // Mission gifts reuse the gift bag component but take their view data from
                    // GetMissionGiftBagVD.
                    panel.GetComponent<ActivityGiftBagPanel>()
                         .BindData(vd.GetMissionGiftBagVD(model));
                }
                else if (panel.IsPeriodRank) { // 周期排行
                    panel.GetComponent<ActivityPeriodRankPanel>()
                         .BindData(vd.GetPeriodRankVD(model));
                }
                else if (panel.SoldierDial) { // 军玲号码牌 
                    panel.GetComponent<ActivitySoldierDialPanel>()
                         .BindData(vd.GetSoldierDialVD(model));
                }
                else {
                    // 注: 这里对比服务器中, 枚举顺序可能不同, 需要注意!!
                    switch(panel.ActivityType)
                    {
                        // The remaining panels are chosen by ActivityType. Each case pairs one
                        // panel component with the view data type GetViewData fetches for that
                        // activity, so a new plain activity type needs its own case here.
                        case SGActivityType.ROULETTE:  //幸运转盘
                            panel.GetComponent<ActivityRoulettePanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.Roulette.ActivityRouletteViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.NOTICE:     //公告
                            panel.GetComponent<ActivityNoticePanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.Notice.ActivityNoticeViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.TAKE_MEAL:   //吕布蹭饭
                            panel.GetComponent<ActivityMealPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.Meal.ActivityMealViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.FIRST_CHARGE:   //首充翻倍
                            panel.GetComponent<ActivityFirstChargePanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.FirstCharge.ActivityFirstChargeViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.TIME_LIMIT_DISCOUNT:  // 限时折扣
                            panel.GetComponent<ActivityLimitBuyPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.LimitBuy.ActivityLimitBuyViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.TIME_DISCOUNT:  // 限时优惠
                            panel.GetComponent<ActivityLimitTimePanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.LimitTime.ActivityLimitTimeViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.VIP:    // vip福利
                            panel.GetComponent<ActivityVIPGiftPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.VIP.ActivityVIPGiftViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.CAPITAL_OCCUPY:     // 王都之争
                            panel.GetComponent<ActivityCapitalOccupyPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.CapitalOccupy.ActivityCapitalOccupyViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.LEGION_RANK:   //军团等级排行
                            panel.GetComponent<ActivityLegionLevelRankPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.Rank.ActivityLegionLevelRankViewData>(panel.ActivityType));
                            break;
                        case SGActivityType.LEGION_POWER_RANK:  // 军团实力排行
                            panel.GetComponent<ActivityLegionPowerRankPanel>()
                                 .BindData(vd.GetViewData<Assets.Src.SG.M.MActivity.View.Rank.ActivityRankViewData>(panel.ActivityType));
                            break;
                        // An unmatched type only reports an editor error, and the panel is left
                        // with no data bound.
                        default:
                            this.ShowErrorInEditor("对应活动类型{0}没有绑定数据", panel.ActivityType.GetName());
                            break;
                    }
                }
            });
    }


}
