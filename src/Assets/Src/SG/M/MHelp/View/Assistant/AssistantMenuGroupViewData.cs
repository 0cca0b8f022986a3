/*
 * Holds a titled group of assistant menu entries for binding: an observable title string and a
 * list view data of per-entry AssistantMenuViewData, both created in Init.
 */
using System;
using FF.Event.Observable;

using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MHelp.Domain.Assistant;
using Assets.Src.SG.M.MHelp.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MHelp.View.Assistant
{
    /**
    * container for model data and store the temp data to bing to view.
    */
    internal class AssistantMenuGroupViewData : ViewData
    {
        public ObsVal<String> Title { get; private set; }
        public ListViewData<AssistantMenuViewData> MenuList { get; private set; }

        protected override void Init()
        {
            this.Title = NewVal(String.Empty);
            this.MenuList = NewData<ListViewData<AssistantMenuViewData>>();
        }
    }
}
