/*
 * Holds the observable data behind the chat shield panel: a count string, the row data for each
 * shielded player, and the inherited title, which Init sets from a localized key.
 */
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MChat.View.Shield
{
    class ChatShieldViewData : BasicPanelViewData
    {
        public ObsVal<string> NumStr
        {
            get;
            private set;
        }

        public ListViewData<ChatShieldPlayerViewData> PlayerList 
        {
            get; 
            private set;
        }


        protected override void Init()
        {
            base.Init();

            Title.Value = Local.Ins["CHAT_SHIELD_VIEW_TITLE"];
            // Starts empty, so the count text stays blank until something assigns NumStr.
            NumStr = NewVal(string.Empty);

            PlayerList = NewData<ListViewData<ChatShieldPlayerViewData>>();
        }
    }
}
