/*
 * Popup that lists every FINISHED mission from the MMission module as AchvItem rows, rebuilt from
 * scratch on each Refresh. The close button pops it from the main view layer.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Ext;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.UI;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// 成就界面。
    /// </summary>
    class AchAwardMissionView : BasicClickableView
    {
        public override void Init()
        {
            base.Init();
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
        }

        public new AchAwardMissionPresenter Presenter
        {
            get { return base.Presenter as AchAwardMissionPresenter; }
        }

        protected override void HandleComEvent(CommonEventT args)
        {
            switch (args.eventType)
            {
                case CommonEvent.CLOSE_CLICK:
                    GetViewLayer().MainLayer.PopView();
                    break;
                default:
                    break;
            }
        }

        #region view methods

        /// <summary>
        /// Clears existing children and creates one AchvItem per finished mission. Items are handed
        /// out by taking the head of the list each time, so row n shows mission n.
        /// </summary>
        public void Refresh()
        {
            var missions = GetModule<MMission>().Missions;

            var sortedList = missions.Filter(i => i.Value.State == MissionState.FINISHED).ToList();

            var list = new List<Mission>();
            sortedList.ForEach(i => list.Add(i));

            transform.ClearChild();
            foreach (var item in GetViewFactory().CreateSubViews<AchvItem>(list.Count))
            {
                var mission = list.First();
                list.RemoveAt(0);

                item.SubView.UpdateData(mission);
                // Passing false keeps the item's local position, rotation and scale relative to
                // this transform.
                item.transform.SetParent(transform, false);
            };
        }

        #endregion
    }
}
