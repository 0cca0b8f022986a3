/*
 * Popup that hosts a DailyProgressMission sub-view created on Init and forwards each Refresh to
 * it. The close button pops it from the float layer.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MMission.View.Sub;
using Assets.Src.SG.M.MSysSetting.Domain;
using Assets.Src.SG.Server.Enum;
using FF.UI;

namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// 每日进度奖励展示。
    /// </summary>
    class DailyProMissionView : BasicClickableView
    {
        /// <summary>
        /// Set by the CreateSubView callback. Refresh dereferences it, so it must be assigned
        /// before the presenter's first refresh.
        /// </summary>
        ProgressMissionGo mProgressMissionGo; // 进度任务。

        public override void Init()
        {
            base.Init();
            GetViewFactory().CreateSubView<DailyProgressMission>(go =>
            {
                this.mProgressMissionGo = go;
                // Passing false keeps the sub-view's local transform under this view.
                go.transform.SetParent(this.transform, false);
            });
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
        }

        public new DailyProMissionPresenter Presenter
        {
            get { return base.Presenter as DailyProMissionPresenter; }
        }

        protected override void HandleComEvent(CommonEventT args)
        {
            switch (args.eventType)
            {
                case CommonEvent.CLOSE_CLICK:
                    GetViewLayer().FloatLayer.PopView();
                    break;
                default:
                    break;
            }
        }

        #region view methods

        public void Refresh()
        {
            // 刷新 Tab view。
            mProgressMissionGo.SubView.Refresh();
        }

        #endregion
    }
}
