/*
 * Gives chat participants their own type while keeping BasicPlayer's members unchanged.
 */
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;

namespace Assets.Src.SG.M.MChat.Domain
{
  class ChatSpeaker : BasicPlayer{
    public ChatSpeaker(){
    }
  }
}
