// Stand-in for the channel SDK's Android plugin, the Java class ff.supersdk.SuperSDKAPIForUnity that the game's
// SuperSDK calls through AndroidJavaClass.CallStatic: a local sign-in channel. Install() makes it the engine's
// AndroidJavaObject.CallHandler, as the engine loads a plugin. It answers the members the game calls:
//   init                     -> inited; message UMT_CHANNEL_INIT_SUCCEED to the hub the game names
//   channelLogin             -> signed in as a local user with a new session id; message UMT_CHANNEL_LOGIN_SUCCEED
//   getAccessServerHost      -> AccessServerHost, the platform sign-in server on this machine (set by the host)
//   channelPay               -> never paid: no UMT_CHANNEL_PAY_SUCCEED, unless a test's own code set PaySucceeds
//   on* tracking calls, tool bar -> accepted and dropped
// Messages go back as UnitySendMessage does: to GameObject.Find(hub).SendMessage(method, msg) on a later frame.
using System;
using UnityEngine;

namespace SuperSDKPlugin
{
    public static class SuperSDKAPIForUnity
    {
        public const string CLASS_NAME = "ff.supersdk.SuperSDKAPIForUnity";

        // The platform sign-in stand-in's port when run on its own (stubs/PlatformServer, Server.DEFAULT_PORT).
        public const int DEFAULT_PLATFORM_PORT = 18860;

        private static readonly object sLock = new object();

        private static string sHubName;
        private static string sHubMethod;
        private static bool sInited;
        private static bool sLogined;
        private static string sSessionID = string.Empty;
        private static string sUserID = string.Empty;

        // The access site's name (first path segment of the platform URLs), the channel and the platform marking.
        public const string ACCESS_SERVER_NAME = "sg";
        public const string CHANNEL_CODE = "local";
        public const string PF_MARKING = "local";

        static SuperSDKAPIForUnity()
        {
            AccessServerHost = "http://127.0.0.1:" + DEFAULT_PLATFORM_PORT;
        }

        // The platform sign-in server every platform URL starts with (no trailing slash).
        public static string AccessServerHost { get; set; }

        // Only a test's own code sets this: channelPay then reports UMT_CHANNEL_PAY_SUCCEED.
        public static bool PaySucceeds { get; set; }

        // Makes this plugin the one AndroidJavaClass calls reach.
        public static void Install()
        {
            AndroidJavaObject.CallHandler = Handle;
        }

        // Back to a fresh plugin (not inited, signed out), as after the app is started anew.
        public static void Reset()
        {
            lock (sLock)
            {
                sHubName = null;
                sHubMethod = null;
                sInited = false;
                sLogined = false;
                sSessionID = string.Empty;
                sUserID = string.Empty;
            }
            UnitySendMessage.Clear();
        }

        private static object Handle(AndroidJavaObject target, string className, string methodName, object[] args, Type returnType)
        {
            if (className != CLASS_NAME)
            {
                Debug.LogWarning("AndroidJava: no plugin class " + className + " (called " + methodName + ")");
                return null;
            }
            lock (sLock)
            {
                switch (methodName)
                {
                    case "init":
                        sHubName = Arg(args, 0);
                        sHubMethod = Arg(args, 1);
                        sInited = true;
                        Send("UMT_CHANNEL_INIT_SUCCEED");
                        return null;
                    case "isAllInited":
                        return sInited;
                    case "channelLogin":
                        // one local user a device (a data folder)
                        sUserID = "local-" + SystemInfo.deviceUniqueIdentifier;
                        sSessionID = Guid.NewGuid().ToString("N");
                        sLogined = true;
                        Send("UMT_CHANNEL_LOGIN_SUCCEED");
                        return null;
                    case "isChannelLogined":
                        return sLogined;
                    case "getSessionID":
                        return sSessionID;
                    case "getUserID":
                        return sUserID;
                    case "getAccessServerHost":
                        return AccessServerHost;
                    case "getAccessServerName":
                        return ACCESS_SERVER_NAME;
                    case "getChannelCode":
                        return CHANNEL_CODE;
                    case "getPFMarking":
                        return PF_MARKING;
                    case "getNoLoginText":
                        return sLogined ? string.Empty : "点击登录";
                    case "getAuthExtParams":
                    case "getBuyGoodsParams":
                    case "getPendingDeliveryList":
                        return string.Empty;
                    case "isPayEnable":
                        return true;
                    case "isNeedRequestBuyGoods":
                    case "isNeedManualDelivery":
                    case "isBlockExit":
                        return false;
                    case "channelPay":
                        if (PaySucceeds)
                        {
                            Send("UMT_CHANNEL_PAY_SUCCEED");
                        }
                        else
                        {
                            Debug.Log("SuperSDK stand-in: channelPay of " + Arg(args, 0) + " for order " + Arg(args, 5) + " not paid (no payments here)");
                        }
                        return null;
                    case "onGetPFTokenSucceed":
                    case "onGetGamesTokenSucceed":
                    case "onLoadGameDataSucceed":
                    case "onEnterGameSucceed":
                    case "onCreatePlayerSucceed":
                    case "onPlayerLevelUpSucceed":
                    case "onDelirveredSucceed":
                    case "onRequestExit":
                    case "channelShowToolBar":
                    case "channelHideToolBar":
                        return null;
                    default:
                        Debug.LogWarning("AndroidJava: " + CLASS_NAME + " has no member " + methodName);
                        return null;
                }
            }
        }

        private static string Arg(object[] args, int index)
        {
            return index < args.Length && args[index] != null ? args[index].ToString() : string.Empty;
        }

        private static void Send(string msg)
        {
            UnitySendMessage.Post(sHubName, sHubMethod, msg);
        }
    }
}
