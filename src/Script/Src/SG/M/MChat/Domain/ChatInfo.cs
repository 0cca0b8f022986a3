/*
 * Builds one chat message from a server ChatDTO together with the channel type and text content
 * the caller has already resolved. The constructor sets ChannelType first because SetSpeaker and
 * SetReceiver both branch on it. The remaining values are copied or cast straight from the DTO.
 */
using System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MTextContent.Domain;

namespace Assets.Src.SG.M.MChat.Domain
{
  class ChatInfo{
    public ChatInfo(ChatDTO dto, ChatChannelType type, TextContent textContent){
      // Must stay first: without it, SetSpeaker and SetReceiver would read the enum's default
      // value instead of the real channel.
      ChannelType = type;
      SetSpeaker(dto);
      SetReceiver(dto);
      TextContent = textContent;
      // Plain integer casts do no range check, so an unknown code from the server becomes an
      // unnamed enum value rather than an error.
      ContentType = (TextContentType)dto.contentType;
      Time = dto.time;
      SpeakerType = (SpeakerType)dto.speakerType;
      LegionPosition = dto.legionPosition.ToEnum<LegionPosition>();
      HeadPendant = dto.speakerHeadPendant;
    }

    /// <summary>
    /// 初始化说话者信息
    /// </summary>
    /// <param name="dto">Dto.</param>
    private void SetSpeaker(ChatDTO dto) {
      Speaker = new ChatSpeaker();
      // Notice messages swap the sender's head for an ID read from the localization table.
      // Convert.ToInt32 throws if that text isn't numeric.
      int head = ChannelType != ChatChannelType.NOTICE ? dto.speakerHead : Convert.ToInt32("CHAT_VIEW_NOTICE_CHAT_HEAD_ICON".GetLan());
      Speaker.Update(dto.speakerName, dto.speakerID, head, dto.speakerVipLevel,0,0,0,0,0, string.Empty, 1, 1, false);
    }

    /// <summary>
    /// 初始化文字聊天接收者，在世界私聊中接受者和说话者不一样
    /// </summary>
    /// <param name="dto">Dto.</param>
    private void SetReceiver(ChatDTO dto) {
      // Only private-chat messages get a receiver; on every other channel Receiver stays null.
      if (ChannelType.Equals(ChatChannelType.PERSON)) {
        Receiver = new ChatSpeaker();
        // Only the name is taken, from the first entry of attributeList; the receiver's ID, head
        // and VIP level are left at zero.
        Receiver.Update(dto.attributeList.Stream().GetFirst().Value.player.playerName, 0, 0, 0, 0, 0, 0, 0, 0, string.Empty, 1, 1, false);
      }
    }

    public ChatSpeaker Speaker{
      get;
      private set;
    }

    public ChatSpeaker Receiver{
      get;
      private set;
    }

    public TextContent TextContent{
      get;
      private set;
    }

    public TextContentType ContentType{
      get;
      private set;
    }

    public long Time{
      get;
      private set;
    }

    public SpeakerType SpeakerType{
      get;
      private set;
    }

    public ChatChannelType ChannelType{
      get;
      private set;
    }

    public LegionPosition LegionPosition{
      get;
      private set;
    }

    public int HeadPendant{
      get;
      private set;
    }
  }
}
