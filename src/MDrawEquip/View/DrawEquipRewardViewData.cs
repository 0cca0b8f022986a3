/*
 * Bindable state for the reward panel: the box type being drawn, button captions, cost captions,
 * two visibility flags and the list of award entries. Init fills in the localized title and
 * captions. It leaves both cost captions empty and both flags false until a presenter writes them.
 */
namespace Assets.Src.SG.M.MDrawEquip.View
{
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPackages.Domain;
using global::System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using System;

internal class DrawEquipRewardViewData : BasicPanelViewData
{
    public DrawEquipRewardViewData()
    {
    }

    public ObsVal<TreasureBoxType> Type { get; private set; }

    public ObsVal<string> QuitBtnText { get; private set; }

    public ObsVal<string> OneBtnText { get; private set; }

    public ObsVal<string> NineBtnText { get; private set; }

    public ObsVal<string> OneCostText { get; private set; }

    public ObsVal<string> NineCostText { get; private set; }

    public ObsVal<bool> ShowNineBtn { get; private set; }

    public ObsVal<bool> Show { get; private set; }

    public ListViewData<DrawEquipAwardViewData> AwardList { get; private set; }

    #region ViewData 重写

    protected override void Init()
    {
        // Runs first so the base panel data, including Title, exists before the title text is set.
        base.Init();
        Title.Value = CommonExtensions.GetLan("DRAW_EQUIP_TITLE");
        AwardList = this.NewData<ListViewData<DrawEquipAwardViewData>>();
        // NORMAL_EQUIP_TREASURE is only a starting value; the reward presenter overwrites it from
        // its load argument.
        Type = this.NewVal<TreasureBoxType>(TreasureBoxType.NORMAL_EQUIP_TREASURE);
        QuitBtnText = this.NewVal<string>((string)Local.Ins["COMMON_QUIT_BTN_TEXT"]);
        OneBtnText = this.NewVal<string>((string)Local.Ins["DRAW_EQUIP_REWARD_ONE_TIME_BTN"]);
        NineBtnText = this.NewVal<string>((string)Local.Ins["DRAW_EQUIP_REWARD_NINE_TIME_BTN"]);

        OneCostText = this.NewVal<string>(string.Empty);
        NineCostText = this.NewVal<string>(string.Empty);

        ShowNineBtn = this.NewVal<bool>(false);
        Show = this.NewVal<bool>(false);
    }

    #endregion ViewData 重写
}





}
