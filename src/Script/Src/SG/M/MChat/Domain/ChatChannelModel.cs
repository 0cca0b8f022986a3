/*
 * Holds one chat channel's settings in private serialized fields and exposes them read-only,
 * turning the stored channel type string into a ChatChannelType each time it is read.
 */
using System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;
using UnityEngine;

namespace Assets.Src.SG.M.MChat.Domain
{
  [Serializable]
  class ChatChannelModel:BasicItemModel{

    [SerializeField] private string channelType;
    [SerializeField] private int    limitLevel;//发言等级限制
    [SerializeField] private long   cd;//发言CD
    [SerializeField] private int    maxNum;
    
    /// <summary>
    /// 获取频道类型
    /// </summary>
    public ChatChannelType ChannelType{
      get{
        // The string is converted on every read and never cached, so this getter always reflects
        // the current serialized text.
        return channelType.ToEnum<ChatChannelType>();
      }
    }

    /// <summary>
    /// 获取发言限制等级
    /// </summary>
    public int SpeakLimitLevel{
      get{
        return limitLevel;
      }
    }

    /// <summary>
    /// 获取发言CD
    /// </summary>
    public long CD{
      get{
        return cd;
      }
    }

    /// <summary>
    /// 获取聊天记录最大条数
    /// </summary>
    public int     MaxNum{
      get{
        return maxNum;
      }
    }

    /// <summary>
    /// Marks every instance of this model as a channel item for code that branches on SGItemType.
    /// </summary>
    public override SGItemType ItemType {
      get{
        return SGItemType.CHANNEL;
      }
    }
  }
}
