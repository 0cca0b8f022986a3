/*
 * Presenter for the daily progress reward popup. Init subscribes to weekly mission, mission pack
 * and award-received events and refreshes the view once; each later event refreshes it again.
 */
using Assets.Src.Core.Framework;
using FF.Event;
using System;

namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// 每日进度奖励展示。
    /// </summary>
    class DailyProMissionPresenter : BasicClickablePresenter
    {
        public override void Init()
        {
            base.Init();
            this.SetupListener();
            this.RefreshView();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
        }

        public new DailyProMissionView View
        {
            get { return base.View as DailyProMissionView; }
        }

        #region private methods

        private void RefreshView()
        {
            View.Refresh();
        }

        private void SetupListener()
        {
            // Payloads are ignored; any of the three events triggers a full refresh.
            this.Subscribe(E.onWeeklyMissionChanged, i => View.Refresh());
            this.Subscribe(E.onMissionPackChanged, i => View.Refresh());
            this.Subscribe(E.onMissionReceiveAwardSucc, i => View.Refresh());
        }

        #endregion
    }
}
