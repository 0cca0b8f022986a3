/*
 * Observable title and description for one help detail row; both start empty and are copied from a
 * HelpInfoDetailModel by Update.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MHelp.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MHelp.View
{
    class HelpInfoDetailViewData : ViewData
    {

        protected override void Init()
        {
            Title = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
        }


        /// <summary>
        /// 标题
        /// </summary>
        public ObsVal<string> Title { get; private set; }

        /// <summary>
        /// 说明
        /// </summary>
        public ObsVal<string> Desc { get; private set; }



        /// <summary>
        /// 使用模型数据更新视图数据
        /// </summary>
        public void Update(HelpInfoDetailModel model)
        {
            // Called for each row by HelpInfoViewData.Update through the detail list refresh.
            Title.Value = model.Title;
            Desc.Value = model.Desc;
        }
    }
}
