using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MChat.Domain
{
  class ChatChannel : BasicItem<ChatChannelModel>, Keyable<ChatChannelType>{

    private List<ChatInfo> oldList = new List<ChatInfo>();
    private List<ChatInfo> newList = new List<ChatInfo>();

    public ChatChannel(ChatChannelModel model):base(model){
      Time = GameClock.GameTime;
    }

    //=========================================================================================================对外接口,放在最前面

    /// <summary>
    /// 更新聊天内容
    /// </summary>
    /// <param name="addToNew">如果是系统公告，但此频道处于暂停状态，一直加到老聊天列表，不加到最新列表</param>
    public void Update(IList<ChatInfo> chatList, long time, bool addToNew = true) {
      Time = time;
      //如果是暂停状态，将最新聊天都加到老聊天列表
      if (!addToNew) {
        AddNewToOld();
      }
      chatList.Stream().ForEach(delegate(ChatInfo chatInfo) {
        AddChat(chatInfo, addToNew);
      });

    }

    //==============================内部方法等

    /// <summary>
    /// 添加聊天信息，先加到最新聊天列表(newlist)
    /// newlist聊天会添加到oldList,显示在界面上
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="addToNew">If set to <c>true</c> add to new.</param>
    private void AddChat(ChatInfo info, bool addToNew) {
      if (addToNew) {
        newList.Add(info);
      } else {
        if (oldList.Count >= Model.MaxNum) {
          oldList.RemoveAt(0);
        }
        oldList.Add(info);
      }
    }

    /// <summary>
    /// 最新聊天列表聊天信息添加到老聊天列表，最新聊天列表行数置0
    /// </summary>
    public void AddNewToOld() {
      while (newList.Count > 0) {
        ChatInfo info = newList[0];
        newList.RemoveAt(0);
        AddChat(info, false);
      } 
    }

    /// <summary>
    /// 获取聊天信息列表
    /// </summary>
    /// <value>The chat list.</value>
    public IList<ChatInfo> ChatList{
      get{
        return oldList;
      }
    }

    public IList<ChatInfo> NewList {
      get{
        return newList;
      }
    }

    /// <summary>
    /// 服务器语言时间
    /// </summary>
    public long Time { get; private set; }

    /// <summary>
    /// 最后说话时间（发给服务器）
    /// </summary>
    /// <value>The last speak time.</value>
    public long LastSpeakTime { get; set; }

    /// <summary>
    /// 新聊天行数
    /// </summary>
    /// <value>The new number.</value>
    public int NewNum {
      get{
        return newList.Count;
      }
    }

    /// <summary>
    /// 是否有新聊天
    /// </summary>
    /// <value><c>true</c> if this instance has new; otherwise, <c>false</c>.</value>
    public bool HasNew{
      get{
        return NewNum > 0;
      }
    }

    public override long ID {
      get{
        return ItemID;
      }
    }


    public ChatChannelType GetKey() {
      return Model.ChannelType;
    }



  }
}
