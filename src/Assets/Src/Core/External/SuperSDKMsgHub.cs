/*
 * Receives message strings addressed to the hub object and forwards each non-blank one to
 * SuperSDK.INS.OnMsg.
 */
using UnityEngine;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// SuperSDK消息事件处理器的宿主
    /// </summary>
    public class SuperSDKMsgHub : MonoBehaviour
    {
        public void OnMessage(string msgType)
        {
            if (msgType.IsBlank())
            {
                return;
            }

            SuperSDK.INS.OnMsg.Trigger(msgType);
        }
    }
}
