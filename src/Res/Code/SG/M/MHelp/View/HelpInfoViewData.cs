/*
 * Observable state for one collapsible help entry: its item ID, fold state, title and detail rows,
 * filled from a HelpModel by Update.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MHelp.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MHelp.View
{
    class HelpInfoViewData : ViewData
    {
        protected override void Init()
        {
            ItemID = NewVal<int>(0);
            // Entries start folded; HelpPresenter changes Unfold, and HelpInfoItem shows the
            // detail list only while it is true.
            Unfold = NewVal<bool>(false);
            Title = NewVal<string>(string.Empty);
            DetailList = NewData<ListViewData<HelpInfoDetailViewData>>();
        }


        /// <summary>
        /// 项ID
        /// </summary>
        public ObsVal<int> ItemID { get; private set; }

        /// <summary>
        /// 是否展开
        /// </summary>
        public ObsVal<bool> Unfold { get; private set; }

        /// <summary>
        /// 标题
        /// </summary>
        public ObsVal<string> Title { get; private set; }

        /// <summary>
        /// 详细信息列表
        /// </summary>
        public ListViewData<HelpInfoDetailViewData> DetailList { get; private set; }

        /// <summary>
        /// 使用模型数据更新视图数据
        /// </summary>
        public void Update(HelpModel model)
        {
            // Update leaves Unfold untouched, so refreshing an entry keeps whether it was open.
            this.ItemID.Value = model.ItemID;
            this.Title.Value = model.Name;
            DetailList.RefreshDataList(model.DetailList, 
                (HelpInfoDetailViewData vd, HelpInfoDetailModel detailModel) =>
                {
                    vd.Update(detailModel);
                });
        }
    }
}
