/*
 * Turns one ChatInfo into observable fields for a chat entry to bind to. Init gives every field a
 * default, so Update can assume they all exist. Update then copies the speaker data and decides
 * whether the message is a face or text. It also decides whether a head pendant is shown. A face
 * message leaves Content empty and fills FaceIcon; a text message does the opposite.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MChat;
using UnityEngine;
using Assets.Src.SG.M.MChat.Domain;

namespace Assets.Src.SG.M.MChat.View{
  class ChatInfoViewData : ViewData{
    public ChatInfoViewData():base(){
    }

    protected override void Init(){
      SpeakerID       = NewVal(0L);
      // SpeakerHead is nested view data rather than a single observable value; Update fills it
      // with SetItemID and then SetHeadBgName.
      SpeakerHead     = NewData<ItemGridViewData>();
      HeadPendant     = NewVal(string.Empty);
      HeadPendantPos  = NewVal(Vector3.zero);
      SpeakerName     = NewVal(string.Empty);
      SpeakerTitle    = NewVal(string.Empty);
      SpeakerVipLevel = NewVal(0);
      Content         = NewVal(string.Empty);
      FaceIcon        = NewVal(string.Empty);
      ChannelType     = NewVal(ChatChannelType.WORLD);
      ChatSpeakerType = NewVal(SpeakerType.WORLD);
      IsMyChat        = NewVal(false);
      IsFace          = NewVal(false);
      ShowHeadPendant = NewVal(false);
      ContentType     = NewVal(TextContentType.NORMAL);
      // The cast lets NewVal infer ObsVal<ChatInfo> from a null literal.
      ChatInfo        = NewVal(null as ChatInfo);
    }

    public ObsVal<long>                SpeakerID       { get; private set; }
    public ObsVal<string>              HeadPendant     { get; private set; }
    public ObsVal<Vector3>             HeadPendantPos  { get; private set; }
    public ObsVal<string>              SpeakerName     { get; private set; }
    public ObsVal<string>              SpeakerTitle    { get; private set; }
    public ObsVal<int>                 SpeakerVipLevel { get; private set; }
    public ObsVal<string>              Content         { get; private set; }
    public ObsVal<TextContentType>     ContentType     { get; private set; }
    public ObsVal<ChatChannelType>   ChannelType     { get; private set; }
    public ObsVal<SpeakerType>         ChatSpeakerType { get; private set; }
    public ObsVal<bool>                IsMyChat        { get; private set; }
    public ObsVal<bool>                IsFace          { get; private set; }
    public ObsVal<bool>                ShowHeadPendant { get; private set; }
    public ObsVal<string>              FaceIcon        { get; private set; }
    public ItemGridViewData            SpeakerHead     { get; private set; }
    public ObsVal<ChatInfo> ChatInfo        { get; private set; }

    public void Update(ChatInfo chat, bool isMyChat) {
      ChatInfo.Value               = chat;
      SpeakerID.Value        = chat.Speaker.ID;
      SpeakerHead.SetItemID(chat.Speaker.Head);
      SpeakerHead.SetHeadBgName();
      SpeakerName.Value      = chat.Speaker.Name;
      SpeakerVipLevel.Value  = chat.Speaker.VipLevel;
      SpeakerTitle.Value     = chat.TextContent.Title;
      IsFace.Value           = ChatUtil.IsFace(chat);
      // IsFace is read back from the value set on the line above, so these lines must stay in this
      // order.
      Content.Value          = IsFace ? string.Empty : ChatUtil.FormatChatContent(chat);
      FaceIcon.Value         = IsFace ? ChatUtil.GetFaceIconName(chat.TextContent.Content) : string.Empty;
      ChannelType.Value    = chat.ChannelType;
      ChatSpeakerType.Value  = chat.SpeakerType;
      IsMyChat.Value         = isMyChat;
      ContentType.Value      = chat.ContentType;
      // Notice messages never show a pendant; on other channels a pendant ID of zero or less means
      // there is none.
      ShowHeadPendant.Value  = chat.ChannelType != ChatChannelType.NOTICE && chat.HeadPendant > 0;
      // HeadPendant is written only when it is shown. When ShowHeadPendant is false, the field
      // keeps whatever string an earlier Update left there.
      if (ShowHeadPendant) {
        HeadPendant.Value = chat.HeadPendant.ToString();
      }
    }
  }
}
