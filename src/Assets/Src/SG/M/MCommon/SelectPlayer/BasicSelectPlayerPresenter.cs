/*
 * Presenter behind the player picker. It reads the pick purpose from the view arguments, fills the
 * player list for the chosen tab, and tracks each player's selected flag plus a derived select-all
 * flag. On confirm it sends the selected IDs and names through the common event group before
 * closing. Tab 0 is filled here from legion members; subclasses supply the view data and may
 * override UpdateVD for other tabs.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegion.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.SelectPlayer
{
    /// <summary>
    /// 选人框: 参数为 (SelectPlayerType 选人的用途)
    /// <para>第0页列出军团成员, 其余分页由子类列出; 确定时以 CommonEventGroup.onSelectPlayer 交出所选玩家的ID与名字</para>
    /// </summary>
    abstract class BasicSelectPlayerPresenter : Presenter
    {
        [Inject(false)]
        private CommonEventGroup mCommonEG;

        [Inject(false)]
        private LegionService mLegionService;

        private SelectPlayerType mType;

        protected abstract CommonSelectPlayerViewData ViewData { get; }

        public override void OnViewInit(object[] args)
        {
            base.OnViewInit(args);
            // args[0] must be a SelectPlayerType; it is passed back unchanged with the selection.
            mType = (SelectPlayerType)args[0];
        }

        public override void OnViewActivate()
        {
            base.OnViewActivate();
            UpdateVD();
        }

        public void SelectTab(int index)
        {
            ViewData.Tabbar.SelectedIndex.Value = index;
            UpdateVD();
        }

        /// <summary>
        /// 按当前分页刷新玩家列表, 并清空已选
        /// </summary>
        protected virtual void UpdateVD()
        {
            ViewData.SelectAll.Value = false;
            if (ViewData.Tabbar.SelectedIndex == 0)
            {
                // Without a legion an empty list is passed, which clears the list.
                ViewData.PlayerList.RefreshDataList(mLegionService.HasLegion ? mLegionService.MemberList : new List<LegionMember>(),
                    (vd, member) => vd.UpdateLegionMember(member));
            }
            // Every tab change or activation drops earlier selections.
            ViewData.PlayerList.ForEach((vd, i) => vd.Selected.Value = false);
        }

        public void ChangeSelect(long playerID)
        {
            bool all = true;
            // all is computed over every item after the toggle: with 3 players of which 2 are
            // selected, toggling the third makes all true.
            ViewData.PlayerList.ForEach((vd, i) =>
            {
                if (vd.ID == playerID)
                {
                    vd.Selected.Value = !vd.Selected;
                }
                all = all && vd.Selected;
            });
            // An empty list never counts as all selected.
            ViewData.SelectAll.Value = all && ViewData.PlayerList.DataList.Count > 0;
        }

        public void ChangeSelectAll()
        {
            bool select = !ViewData.SelectAll;
            ViewData.SelectAll.Value = select;
            ViewData.PlayerList.ForEach((vd, i) => vd.Selected.Value = select);
        }

        public void ConfirmSelect()
        {
            var idList = new List<long>();
            var nameList = new List<string>();
            // The ID and name lists stay parallel, in list order.
            ViewData.PlayerList.ForEach((vd, i) =>
            {
                if (vd.Selected)
                {
                    idList.Add(vd.ID);
                    nameList.Add(vd.Name);
                }
            });
            mCommonEG.onSelectPlayer.Trigger(this, mType, idList, nameList);
            CloseView();
        }
    }
}
