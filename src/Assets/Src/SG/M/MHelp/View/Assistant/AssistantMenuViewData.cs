/*
 * Holds one assistant menu entry for binding: an item id, button text, description and link.
 * Update copies a model into these values and gives the link the same text as the button, with the
 * item id as its string key. Init creates these values, so Update needs Init to have run first.
 */
using FF.Event.Observable;

using Assets.Src.Core.Framework;
using System;
using Assets.Src.SG.M.MHelp.Domain.Assistant;
using Assets.Src.SG.M.MCommon.MText;

namespace Assets.Src.SG.M.MHelp.View.Assistant
{
    /**
    * container for model data and store the temp data to bing to view.
    */
    internal class AssistantMenuViewData : ViewData
    {
        public ObsVal<Int32> ItemID { get; private set; }
        public ObsVal<String> BtnText { get; private set; }
        public ObsVal<String> Desc { get; private set; }
        public LinkTextViewData Link { get; private set; }

        public void Update(AssistantMenuModel model)
        {
            this.ItemID.Value = model.ItemID;
            this.BtnText.Value = model.Name;
            this.Desc.Value = model.Desc;

            this.Link.Text.Value = model.Name;
            // An ItemID of 12 gives the link key "12".
            this.Link.Key.Value = model.ItemID.ToString();
        }

        protected override void Init()
        {
            this.ItemID = NewVal<Int32>(0);
            this.BtnText = NewVal(String.Empty);
            this.Desc = NewVal(String.Empty);
            this.Link = NewData<LinkTextViewData>();
        }       
    }
}
