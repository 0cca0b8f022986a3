/*
 * Observable state for the help panel: a localized title and description, plus the list of help
 * entries that HelpPresenter fills.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MHelp.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MHelp.View
{
    /// <summary>
    /// 帮助界面的面板的数据层
    /// </summary>
    class HelpViewData : BasicPanelViewData
    {

        protected override void Init()
        {
            base.Init();
            Title.Value = "HELP_VIEW_TITLE".GetLan();
            Desc = NewVal<string>("HELP_VIEW_DESC".GetLan());
            InfoList = NewData<ListViewData<HelpInfoViewData>>();
        }


        /// <summary>
        /// Intro text that HelpPanel shows above the entry list, set once from the localized
        /// HELP_VIEW_DESC string.
        /// </summary>
        public ObsVal<string> Desc { get; private set; }
        
        /// <summary>
        /// 信息条列表
        /// </summary>
        public ListViewData<HelpInfoViewData> InfoList { get; private set; }
    }
}
