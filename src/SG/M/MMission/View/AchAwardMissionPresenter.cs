/*
 * Presenter for the achievement award popup. Init subscribes to mission change and removal events
 * and draws the view once; each later event redraws the whole view.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// 成就界面。
    /// </summary>
    class AchAwardMissionPresenter : BasicClickablePresenter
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

        public new AchAwardMissionView View
        {
            get { return base.View as AchAwardMissionView; }
        }

        #region private methods
        private void RefreshView()
        {
            View.Refresh();
        }

        private void SetupListener()
        {
            // Both handlers ignore the payload and rebuild the full list.
            this.Subscribe(E.onMissionChanged, i => View.Refresh());
            this.Subscribe(E.onMissionRemoved, i => View.Refresh());
        }

        #endregion
    }
}
