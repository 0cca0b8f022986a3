/*
 * Base view data holding an observable title; Title is created in Init, not in the constructor, so
 * it stays null until Init runs.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.System
{
    abstract class BasicPanelViewData : ViewData
    {
        public ObsVal<string> Title { get; protected set; }

        #region 生命周期
        protected BasicPanelViewData()
        {
        }
        protected override void Init()
        {
            Title = NewVal<string>(string.Empty);
        }
        

        #endregion
    }
}
