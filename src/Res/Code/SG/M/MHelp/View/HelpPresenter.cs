/*
 * Fills the help list from every HELP item model when the view loads, and handles title clicks as
 * an accordion where opening one entry closes the rest.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MHelp.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Common.Stream;
using FF.IOC.Injection;
using Assets.Src.SG.M.MHelp.View;

namespace Assets.Src.SG.M.MHelp.View
{
    /// <summary>
    /// 帮助界面的面板的界面控制器
    /// </summary>
    class HelpPresenter : Presenter
    {
        [Inject]
        HelpViewData mViewData;
        [Inject]
        ItemService mItemService;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HelpPresenter()
            : base()
        {

        }


        void UpdateVD()
        {
            mViewData.InfoList.RefreshDataList(mItemService.GetItemModels<HelpModel>(SGItemType.HELP),
                (HelpInfoViewData vd, HelpModel model) =>
            {
                vd.Update(model);
            });
        }

        /// <summary>
        /// Toggles the entry of the first HELP model, the same way a click on its title would.
        /// </summary>
        void SelectFirst()
        {
            Select(mItemService.GetItemModels<HelpModel>(SGItemType.HELP).Stream().GetFirst().Value.ItemID);
        }


        /// <summary>
        /// Toggle: an open entry is folded and a closed one opened; the lookup takes the first
        /// entry with the given ID.
        /// </summary>
        public void Select(int itemID)
        {
            if (mViewData.InfoList.DataList.Stream().Filter(vd => vd.ItemID == itemID).GetFirst().Value.Unfold)
            {
                Fold(itemID);
            }
            else
            {
                Unfold(itemID);
            }
        }


        /// <summary>
        /// Folding changes only the chosen entry, so afterwards every entry may be closed.
        /// </summary>
        void Fold(int itemID)
        {
            mViewData.InfoList.DataList.Stream().Filter(vd => vd.ItemID == itemID).GetFirst().Value.Unfold.Value 
                = false;
        }

        /// <summary>
        /// E.g. with entries 3, 5 and 8 and itemID 5, only entry 5 ends with Unfold true.
        /// </summary>
        void Unfold(int itemID)
        {
            mViewData.InfoList.DataList.Stream().ForEach(vd => vd.Unfold.Value = vd.ItemID == itemID);
        }

        public override void OnViewLoaded(object[] args)
        {
            base.OnViewLoaded(args);
            UpdateVD();
        }
    }
}
