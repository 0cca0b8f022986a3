/*
 * Bridges the game to an Android Java SDK class and to the SDK's access server over HTTP. Nearly
 * every member wraps CJM, which opens the Java API class and calls one static method by name, so
 * nothing is cached and every read goes back to Java. Init must run first: it stores the game
 * version, creates a persistent hub that receives Java messages, builds the events and passes the
 * hub's names to Java. Key/value data crosses the bridge as flat comma-joined text from Map2Str,
 * read back by Str2Map. Server calls build URLs from the host, name and channel code read from
 * Java.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using DG.Tweening;

using FF.Event;
using FF.Worker;
using FF.Worker.Yield;

using UnityEngine;

using Assets.Src.Core.Common;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// SuperSDK
    /// </summary>
    public class SuperSDK
    {
        /// <summary>
        /// SDK版本编码
        /// </summary>
        public const string SDK_VERSION = "v1.0";

        /// <summary>
        /// 持有SuperSDK消息事件处理器的宿主对象名字
        /// </summary>
        public const string HUB_NAME = "SuperSDKMsgHub";

        /// <summary>
        /// 持有SuperSDK消息事件处理器的宿主对象的方法名字
        /// </summary>
        public const string MESSAGE_NAME = "OnMessage";

        /// <summary>
        /// Channel已经初始化
        /// </summary>
        public const string UMT_CHANNEL_INIT_SUCCEED = "UMT_CHANNEL_INIT_SUCCEED";

        /// <summary>
        /// Channel已经登录
        /// </summary>
        public const string UMT_CHANNEL_LOGIN_SUCCEED = "UMT_CHANNEL_LOGIN_SUCCEED";

        /// <summary>
        /// Channel已经支付完成
        /// </summary>
        public const string UMT_CHANNEL_PAY_SUCCEED = "UMT_CHANNEL_PAY_SUCCEED";

        /// <summary>
        /// Channel已经登出
        /// </summary>
        public const string UMT_CHANNEL_LOGOUT_SUCCEED = "UMT_CHANNEL_LOGOUT_SUCCEED";

        /// <summary>
        /// Channel退出游戏
        /// </summary>
        public const string UMT_CHANNEL_EXIT_GAME = "UMT_CHANNEL_EXIT_GAME";

        #region 实例

        /// <summary>
        /// Created on first read of INS; the constructor is public, so other instances can exist,
        /// but ChannelLogin and ChannelLogout trigger this shared instance's events.
        /// </summary>
        private static SuperSDK ins;

        #endregion

        #region 事件处理器

        /// <summary>
        /// SuperSDK平台消息
        /// </summary>
        private Event<String> mOnMsg;

        /// <summary>
        /// These and mOnMsg stay null until Init calls InitEvents, so their properties return null
        /// before Init.
        /// </summary>
        private Event mOnChannelLogin;

        private Event mOnChannelLogout;

        private Event mOnGuideCompleted;

        #endregion

        public SuperSDK()
        {
        }

        /// <summary>
        /// SuperSDK实例
        /// 延迟初始化
        /// </summary>
        public static SuperSDK INS
        {
            get
            {
                // Lazy creation with no locking; the first reader creates the instance.
                if (ins == null)
                {
                    ins = new SuperSDK();
                }

                return ins;
            }
        }

        /// <summary>
        /// SuperSDK平台消息
        /// </summary>
        public Event<String> OnMsg
        {
            get { return mOnMsg; }
        }

        public Event OnChannelLogin
        {
            get { return mOnChannelLogin; }
        }

        public Event OnGuideCompleted_
        {
            get { return mOnGuideCompleted; }
        }

        public Event OnChannelLogout
        {
            get { return mOnChannelLogout; }
        }

        /// <summary>
        /// 接入平台
        /// 
        /// 由SDK管理, 从SDK自动获取默认值
        /// </summary>
        public string AccessServerHost
        {
            // Every read is a fresh Java call, and the URL methods read this, AccessServerName and
            // ChannelCode again for each request they build.
            get { return CJM<String>("getAccessServerHost"); }

            // Assignments are discarded here and in the other empty setters; the value always
            // comes from Java.
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// 接入网站
        /// 由SDK管理, AS创建后可设置
        /// </summary>
        public string AccessServerName
        {
            get { return CJM<String>("getAccessServerName"); }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// 游戏版本
        /// 由SDK管理, 构建SDK时设置
        /// </summary>
        public string GameVer
        {
            // Null until Init stores it; GetEntry, GetLastEntry and GetAllEntries escape it into
            // the v query parameter.
            get { return gameVer; }
        }

        /// <summary>
        /// 平台唯一标识
        /// 
        /// 用于XX文档, 请求公告, 客户端热更新等场景
        /// </summary>
        public string PFMarking
        {
            get { return CJM<String>("getPFMarking"); }
        }

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        public bool Inited
        {
            // Reports the Java side's state, not whether this class's Init has run.
            get { return CJM<bool>("isAllInited"); }
        }

        /// <summary>
        /// Channel是否已登录
        /// </summary>
        public bool ChannelLogined
        {
            get { return CJM<bool>("isChannelLogined"); }
        }

        /// <summary>
        /// Channel渠道编码
        /// </summary>
        public String ChannelCode
        {
            get { return CJM<String>("getChannelCode"); }
        }

        /// <summary>
        /// 用户ID, channel登录回调
        /// 
        /// 值来源于channel登录成功的回调
        /// </summary>
        public String UserID
        {
            get { return CJM<String>("getUserID"); }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// channel登录返回的sessionID
        /// 
        /// 值来源于channel登录成功的回调
        /// </summary>
        public String SessionID
        {
            get { return CJM<String>("getSessionID"); }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// channel登录返回的账号
        /// 
        /// 值来源于channel登录成功的回调
        /// </summary>
        public String Account
        {
            get { return CJM<String>("getAccount"); }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Channel是否支持新手引导
        /// </summary>
        public bool GuideEnable
        {
            get { return CJM<bool>("isGuideEnable"); }
        }

        /// <summary>
        /// Channel是否支持游戏内部支付
        /// </summary>
        public bool PayEnable
        {
            get { return CJM<bool>("isPayEnable"); }
        }

        /// <summary>
        /// Channel是否是调试模式
        /// </summary>
        public bool DebugMode
        {
            get { return CJM<bool>("isDebugMode"); }
        }

        /// <summary>
        /// Channel创建购物车前是否需要先请求buy goods
        /// </summary>
        public bool NeedRequestBuyGoods
        {
            get { return CJM<bool>("isNeedRequestBuyGoods"); }
        }

        /// <summary>
        /// 是否屏蔽退出
        /// </summary>
        public bool BlockExit
        {
            get { return CJM<bool>("isBlockExit"); }
        }

        /// <summary>
        /// 额外的授权参数
        /// </summary>
        public IDictionary<string, string> AuthExtParams
        {
            get
            {
                string str = CJM<String>("getAuthExtParams");
                // A blank reply becomes an empty dictionary; otherwise the text is read as
                // alternating keys and values.
                return Str2Map(str);
            }
        }

        /// <summary>
        /// 未登录的欢迎语
        /// </summary>
        public string NoLoginText
        {
            get { return CJM<String>("getNoLoginText"); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="gameVer"> 游戏版本 </param>
        public void Init(string gameVer)
        {
            // 设置游戏版本
            this.gameVer = gameVer;

            // 先让SDK实例经过管理员持有, 否则无法处理Android的消息
            GameObject hubObj = new GameObject(HUB_NAME, typeof(SuperSDKMsgHub));
            // The hub must survive scene loads, because Java delivers messages to it by object
            // name at any time.
            MonoBehaviour.DontDestroyOnLoad(hubObj);

            // 初始化SDK事件
            InitEvents();

            // Java is told the hub's object and method names only after InitEvents, so OnMsg
            // exists when the first message arrives. Calling Init again creates another hub and
            // clears every existing handler.
            CJM("init", HUB_NAME, MESSAGE_NAME);
        }

        /// <summary>
        /// 渠道登录
        /// </summary>
        public void ChannelLogin()
        {
            // The event fires before the Java login request, so handlers run before any login
            // result exists. Before Init the event is null and this line throws.
            INS.OnChannelLogin.Trigger();
            CJM("channelLogin");
        }

        /// <summary>
        /// 渠道退出
        /// </summary>
        public void ChannelLogout()
        {
            // Same order as ChannelLogin: handlers run first, then Java is asked to log out;
            // before Init this throws.
            INS.OnChannelLogout.Trigger();
            CJM("channelLogout");
        }

        /// <summary>
        /// 获取购物车参数用于本地渠道预下单
        /// </summary>
        public IDictionary<string, string> GetBuyGoodsParams(String amount, String balance, String number, String productID, String productName, String orderID, DateTime time)
        {
            // The milliseconds are appended to the format string as literal digits, without
            // padding. A time of 09:05:03.007 gives the 12-digit stamp ending in 090503 followed
            // by 7, while .450 adds 450, so the text is 13 to 15 characters long.
            string dt = time.ToString("yyMMddHHmmss" + time.Millisecond, DateTimeFormatInfo.InvariantInfo);
            string str = CJM<String>("getBuyGoodsParams", amount, balance, number, productID, productName, orderID, dt);

            // Java returns the cart parameters as comma-joined pairs, parsed the same way as
            // AuthExtParams.
            return Str2Map(str);
        }

        /// <summary>
        /// 渠道支付
        /// </summary>
        public void ChannelPay(String amount, String balance, String number, String productID, String productName, String orderID, DateTime time, String ext)
        {
            // Uses the same time encoding as GetBuyGoodsParams; ext is passed through as it is.
            string dt = time.ToString("yyMMddHHmmss" + time.Millisecond, DateTimeFormatInfo.InvariantInfo);
            CJM("channelPay", amount, balance, number, productID, productName, orderID, dt, ext);
        }

        /// <summary>
        /// 获取第三方账户信息成功后的回调
        /// 
        /// 用于激活, 投放渠道监控
        /// </summary>
        public void OnGetPFTokenSucceed(String notiURL, PFToken pfToken)
        {
            // Passes the PFToken's OpenID and NewUser values straight through, so pfToken must not
            // be null.
            CJM("onGetPFTokenSucceed", notiURL, pfToken.OpenID, pfToken.NewUser);
        }

        /// <summary>
        /// 获取游戏服务器入口成功后的回调
        /// 
        /// 用于进服务器监控
        /// </summary>
        public void OnGetGamesTokenSucceed(String serverID, String serverName)
        {
            CJM("onGetGamesTokenSucceed", serverID, serverName);
        }

        /// <summary>
        /// 获取角色成功后的回调
        /// </summary>
        public void OnLoadGameDataSucceed(GameDataInfo info)
        {
            String ID;
            ID = info.PlayerID.ToString();
            string name = info.PlayerName;
            String level;
            level = info.PlayerLevel.ToString();

            String vipLevel;
            vipLevel = info.PlayerVipLevel.ToString();

            string createTime = info.PlayerCreateTime;
            String money;
            money = info.GameMoney.ToString();

            String realMoney;
            realMoney = info.RealMoney.ToString();

            string legionName = info.LegionName;
            string gender = info.Gender.ToInt().ToString();
            // The nine strings reach Java positionally, so this order must match the Java method's
            // parameters. Numbers are sent as decimal text, and gender is sent as its ToInt()
            // value.
            CJM("onLoadGameDataSucceed", ID, name, level, vipLevel, createTime, money, realMoney, legionName, gender);
        }

        /// <summary>
        /// 进入游戏成功后的回调
        /// </summary>
        public void OnEnterGameSucceed()
        {
            CJM("onEnterGameSucceed");
        }

        /// <summary>
        /// 创建角色成功后的回调
        /// </summary>
        public void OnCreatePlayerSucceed(GameDataInfo info)
        {
            // Only the player name is sent; other GameDataInfo fields are ignored here.
            CJM("onCreatePlayerSucceed", info.PlayerName);
        }

        /// <summary>
        /// 角色等级提升后的回调
        /// </summary>
        /// <param name="info"> 角色数据 </param>
        public void OnPlayerLevelUpSucceed(GameDataInfo info)
        {
            String level;
            level = info.PlayerLevel.ToString();

            String vipLevel;
            vipLevel = info.PlayerVipLevel.ToString();

            String money;
            money = info.GameMoney.ToString();

            String realMoney = info.RealMoney.ToString();

            string legionName = info.LegionName;
            // Sends five values in this order; unlike OnLoadGameDataSucceed, it sends no ID, name,
            // creation time or gender.
            CJM("onPlayerLevelUpSucceed", level, vipLevel, money, realMoney, legionName);
        }

        /// <summary>
        /// 当需要Channel工具栏时调用
        /// </summary>
        public void ChannelShowToolBar()
        {
            CJM("channelShowToolBar");
        }

        /// <summary>
        /// 当需要隐藏Channel工具栏时调用
        /// </summary>
        public void ChannelHideToolBar()
        {
            CJM("channelHideToolBar");
        }

        /// <summary>
        /// 当用户需要退出时调用
        /// </summary>
        public void OnRequestExit()
        {
            CJM("onRequestExit");
        }

        /// <summary>
        /// 显示消息提示
        /// </summary>
        /// <param name="txt"> 文本 </param>
        public void ShowTips(String txt)
        {
            CJM("showTips", txt);
        }

        /// <summary>
        /// 渠道登录成功后的回调的统一入口
        /// </summary>
        public void OnChannelLoginSucceed(String sessionID, String userID, String account)
        {
            CJM("onChannelLoginSucceed", sessionID, userID, account);
        }

        /// <summary>
        /// 退出登录成功后的回调
        /// </summary>
        public void OnChannelLogoutSucceed()
        {
            CJM("onChannelLogoutSucceed");
        }

        /// <summary>
        /// 设置额外的授权参数
        /// </summary>
        public void SetAuthExtParams(IDictionary<string, string> v)
        {
            // The map is flattened by Map2Str, so a null or empty map is sent as an empty string.
            CJM("setAuthExtParams", Map2Str(v));
        }

        /// <summary>
        /// 通知用户完成了新手引导
        /// 用于激活, 新手引导监控
        /// </summary>
        public void OnGuideCompleted()
        {
            // Only notifies Java; it does not trigger the OnGuideCompleted_ event.
            CJM("onGuideCompleted");
        }

        /// <summary>
        /// 待发货列表
        /// </summary>
        public IList<DeliveryInfo> PendingDeliveryList
        {
            get
            {
                // A new list is built on every read, so changing it has no effect on the SDK's
                // pending deliveries.
                var list = new List<DeliveryInfo>();

                string str = string.Empty;

                try
                {
                    str = CJM<String>("getPendingDeliveryList");

                    // The reply alternates a record key and that record's comma-joined parameters.
                    // For example, k1|a,1|k2|b,2 yields two records; empty segments are dropped
                    // before pairing.
                    var pairs = str.SplitByChar('|', StringSplitOptions.RemoveEmptyEntries);

                    // 按步长2遍历
                    for (int i = 0; i < pairs.Count; i += 2)
                    {
                        // 发货记录唯一标识
                        string key = pairs[i];

                        // 键值参数
                        var map = Str2Map(pairs[i + 1]);

                        // Each map is parsed with Str2Map, so an odd item count inside a record
                        // drops the last item.
                        list.Add(new DeliveryInfo(key, map));
                    }
                }
                catch (Exception)
                {
                    // Any failure, whether from the Java call or from the parsing, is logged with
                    // the raw text. Records added before the failure stay in the list, so callers
                    // can get a partial or empty list but never an exception.
                    this.Warn("安卓获得待发货列表失败 -> {0}", str);
                }

                return list;
            }
        }

        /// <summary>
        /// 是否需要手动发货
        /// </summary>
        public bool NeedManualDelivery
        {
            get { return CJM<bool>("isNeedManualDelivery"); }
        }

        /// <summary>
        /// SDK已发货
        /// </summary>
        public void OnDelirveredSucceed(String key)
        {
            CJM("onDelirveredSucceed", key);
        }

        /// <summary>
        /// 通知发货
        /// </summary>
        public AsyncResult<WebResult<string>> NotiDelivery(String url, IDictionary<string, string> @params)
        {
            // Posts the parameters unchanged to a caller-supplied URL; no host or channel parts
            // are added.
            return GameWebHelper.PostRWebResult<string>(url, @params);
        }

        #region 配置

        /// <summary>
        /// SDK的Java接口类
        /// </summary>
        private const String API_CLASS_NAME = "ff.supersdk.SuperSDKAPIForUnity";

        /// <summary>
        /// Written only by Init.
        /// </summary>
        private string gameVer;

        #endregion

        #region API接口

        /// <summary>
        /// 获取第三方账户信息
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/auth?sid={非空字符串}&uid={非空字符串}
        /// </summary>
        private const String URL_Auth = "{0}/{1}/{2}/{3}/auth";

        /// <summary>
        /// 购物车
        /// GET /{接入服}/{渠道}/{sdk版本}/buyGoods?{参数}
        /// </summary>
        private const String URL_BuyGoods = "{0}/{1}/{2}/buyGoods";

        /// <summary>
        /// 获取游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/{游戏入口ID}?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        /// <returns> [状态码, 状态信息, 游戏入口ID, 游戏入口名字, 游戏入口状态, 游戏入口在线数] </returns>
        private const String URL_GetEntry = "{0}/{1}/{2}/{3}/platforms/entries/{4}?pf_token={5}&v={6}";

        /// <summary>
        /// 获取玩家最近一次游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/last?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        /// <returns> [状态码, 状态信息, 游戏入口ID, 游戏入口名字, 游戏入口状态, 游戏入口在线数] </returns>
        private const String URL_GetLastEntry = "{0}/{1}/{2}/{3}/platforms/entries/last?pf_token={4}&v={5}";

        /// <summary>
        /// 获取游戏所有游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/all?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        /// <returns> [状态码, 状态信息, 游戏入口ID, 游戏入口名字, 游戏入口状态, 游戏入口在线数] </returns>
        private const String URL_GetAllEntries = "{0}/{1}/{2}/{3}/platforms/entries/all?pf_token={4}&v={5}";

        /// <summary>
        /// 游戏进入的凭据
        /// POST /{接入服}/{渠道编码}/{sdk版本}/entries/{游戏入口ID}/auth
        /// </summary>
        private const String URL_EntryAuth = "{0}/{1}/{2}/{3}/entries/{4}/auth";

        /// <summary>
        /// 公告
        /// </summary>
        private const String URL_NOTICE_BOARD = "{0}/{1}/notice_board/{2}.txt";

        /// <summary>
        /// 注册设备
        /// </summary>
        private const String URL_Collect = "{0}/{1}/collect/reg_track/{2}/{3}";

        #endregion

        #region 代理

        /// <summary>
        /// 把Java的map字符串解析为字符串表
        /// </summary>
        private static IDictionary<string, string> Str2Map(string str)
        {
            // Blank input gives a new empty dictionary rather than null, so callers can enumerate
            // the result directly.
            if (str.IsBlank())
            {
                return new Dictionary<string, string>();
            }

            var objMap = new Dictionary<string, string>();

            // Empty items are removed before pairing, so an empty value shifts the pairs. For
            // example, a,,b,2 becomes [a,b,2] and maps a to b.
            var array = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // 按步长2分析, 第一项是键, 第二项是值
            for (int i = 0; i + 1 < array.Length; i += 2)
            {
                // An odd item count leaves the last item unpaired and ignored; a repeated key
                // keeps the later value. For example, a,1,a,2,c gives {a:2}.
                objMap[array[i]] = array[i + 1];
            }

            return objMap;
        }

        /// <summary>
        /// 把字符串表映射为Java的map
        /// </summary>
        private static String Map2Str(IDictionary<string, string> map)
        {
            // Null and empty maps both become an empty string, which Str2Map reads back as an
            // empty map.
            if ((map == null) || (map.Count == 0))
            {
                return string.Empty;
            }

            // ff,11,rr,22,hh,33
            String str = string.Empty;
            var index = 0;

            foreach (String key in map.Keys)
            {
                // Keys and values are joined with no escaping, so a comma inside one is split
                // apart when Str2Map reads it back.
                str = str + key + "," + map[key];

                index++;

                // Adds a separator after every pair except the last, so {ff:11, rr:22} becomes
                // ff,11,rr,22.
                if (index < map.Count)
                {
                    str += ",";
                }
            }

            return str;
        }

        /// <summary>
        /// CallJavaMethod
        /// <para/>
        /// 在Android中调用返回值void的静态方法
        /// </summary>
        /// <param name="methodName"> 方法名 </param>
        /// <param name="args"> 参数列表 </param>
        private static void CJM(string methodName, params object[] args)
        {
            // A new Java class handle is opened for every call and released by the using block, so
            // no handle outlives the call.
            using (var clazz = new AndroidJavaClass(API_CLASS_NAME))
            {
                clazz.CallStatic(methodName, args);
            }
        }

        /// <summary>
        /// CallJavaMethod
        /// <para/>
        /// 在Android中调用有返回值的静态方法
        /// </summary>
        /// <typeparam name="TReturn"> 返回类型 </typeparam>
        /// <param name="methodName"> 方法名 </param>
        /// <param name="args"> 参数列表 </param>
        /// <returns> 返回值 </returns>
        private static TReturn CJM<TReturn>(string methodName, params object[] args)
        {
            using (var clazz = new AndroidJavaClass(API_CLASS_NAME))
            {
                // The return type must be one that CallStatic<TReturn> can marshal; this class
                // uses only String and bool.
                return clazz.CallStatic<TReturn>(methodName, args);
            }
        }

        /// <summary>
        /// 初始化所有SDK事件
        /// </summary>
        private void InitEvents()
        {
            // 易事件
            InitEvent(ref mOnMsg);
            // Each event is cleared and replaced, so handlers subscribed before a repeated Init
            // must subscribe again.
            InitEvent(ref mOnChannelLogin);
            InitEvent(ref mOnChannelLogout);
            InitEvent(ref mOnGuideCompleted);
        }

        /// <summary>
        /// 初始化SDK事件
        /// </summary>
        private void InitEvent<T>(ref T e) where T : IEvent, new()
        {
            // Handlers are removed from the old event first, so code still holding the old event
            // reference stops receiving triggers.
            if (e.IsNotNull())
            {
                e.RemoveAllHandlers();
            }

            // The new() constraint lets a fresh instance be created whatever the event's concrete
            // type is.
            e = new T();
        }

        /// <summary>
        /// 获取第三方账户信息
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/auth?sid={非空字符串}&uid={非空字符串}
        /// </summary>
        /// <returns> 平台账户ID </returns>
        public AsyncResult<WebResult<PFTokenDTO>> Auth(String sid, String uid = "", IDictionary<string, string> ext = null)
        {
            // URI
            String url = URL_Auth.Formatx(AccessServerHost, AccessServerName, ChannelCode, WWW.EscapeURL(SDK_VERSION));

            // 表单数据
            var dict = new Dictionary<string, string>();

            // 执行期参数
            dict["sid"] = sid;
            // uid defaults to an empty string and is always sent.
            dict["uid"] = uid;

            // Extra entries are copied after sid and uid, so an ext key named sid or uid
            // overwrites them.
            if (ext.IsNotBlank())
            {
                foreach (var pair in ext)
                {
                    dict[pair.Key] = pair.Value;
                }
            }

            // The form is posted, and the reply body is read as a PFTokenDTO.
            return GameWebHelper.PostRWebResult<PFTokenDTO>(url, dict);
        }

        /// <summary>
        /// 购物车
        /// </summary>
        public AsyncResult<WebResult<BuyGoodsDTO>> BuyGoods(IDictionary<string, string> @params)
        {
            // URI
            var url = URL_BuyGoods.Formatx(AccessServerHost, AccessServerName, ChannelCode);

            return GameWebHelper.PostRWebResult<BuyGoodsDTO>(url, @params);
        }

        /// <summary>
        /// 获取游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/{游戏入口ID}?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        public AsyncResult<WebResult<List<String>>> GetEntry(String pfToken, int entryID)
        {
            // 编码
            String v = WWW.EscapeURL(GameVer);

            // Placeholder order: host, name, channel, escaped SDK version, entry ID, token,
            // escaped game version. Only the two versions are URL-escaped; the token is inserted
            // as it is.
            String url = URL_GetEntry.Formatx(AccessServerHost, AccessServerName,
                                              ChannelCode,
                                              WWW.EscapeURL(SDK_VERSION),
                                              entryID,
                                              pfToken,
                                              v);

            // The reply body is a flat string list; GameEntry.ForValues reads it four items at a
            // time.
            return GameWebHelper.GetWebResult<List<String>>(url);
        }

        /// <summary>
        /// 获取玩家最近一次游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/last?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        public AsyncResult<WebResult<List<String>>> GetLastEntry(String pfToken)
        {
            // 编码
            String v = WWW.EscapeURL(GameVer);

            // Same layout as GetEntry without the entry ID, so the token fills {4} and the version
            // fills {5}.
            String url = URL_GetLastEntry.Formatx(AccessServerHost, AccessServerName,
                                                  ChannelCode,
                                                  WWW.EscapeURL(SDK_VERSION),
                                                  pfToken,
                                                  v);

            return GameWebHelper.GetWebResult<List<String>>(url);
        }

        /// <summary>
        /// 获取游戏所有游戏入口
        /// GET /{接入服名}/{渠道编码}/{SDK版本}/{PF账户ID}/platforms/entries/all?pf_token={PF授权后返回的TOKEN值}&v={客户端版本}
        /// </summary>
        public AsyncResult<WebResult<List<String>>> GetAllEntries(String pfToken)
        {
            // 编码
            String v = WWW.EscapeURL(GameVer);

            // The resulting list can be passed to GameZone.ForValues, which needs a multiple of
            // four items.
            String url = URL_GetAllEntries.Formatx(AccessServerHost, AccessServerName,
                                                   ChannelCode,
                                                   WWW.EscapeURL(SDK_VERSION),
                                                   pfToken, v);

            return GameWebHelper.GetWebResult<List<String>>(url);
        }

        /// <summary>
        /// 游戏进入的凭据
        /// POST /{接入服}/{渠道编码}/{sdk版本}/entries/{游戏入口ID}/auth
        /// </summary>
        public AsyncResult<WebResult<GamesTokenDTO>> EntryAuth(int entryID, String pfToken)
        {
            // 入口授权URL
            String url = URL_EntryAuth.Formatx(AccessServerHost, AccessServerName, ChannelCode, WWW.EscapeURL(SDK_VERSION), entryID);

            // 表单数据
            var dict = new Dictionary<string, string>();

            // 执行期参数
            dict["pf_token"] = pfToken;
            // Device model and unique identifier come from Unity's SystemInfo and are sent with
            // every entry authorization.
            dict["device"] = SystemInfo.deviceModel;
            dict["deviceID"] = SystemInfo.deviceUniqueIdentifier;

            return GameWebHelper.PostRWebResult<GamesTokenDTO>(url, dict);
        }

        /// <summary>
        /// 请求公告
        /// </summary>
        public AsyncResult<String> GetNoticeBoard()
        {
            // /{接入服名}/{渠道编码}/notice_board/{平台标识}.txt
            String url = string.Empty;

            // Uses PFMarking rather than ChannelCode as the file name, so the notice depends on
            // the platform marking read from Java.
            url = URL_NOTICE_BOARD.Formatx(AccessServerHost, AccessServerName, PFMarking);

            return GameWebHelper.GetText(url);
        }

        /// <summary>
        /// 设备登记
        /// </summary>
        public void Collect(String type)
        {
            AsyncResultImpl<WebResult<bool>> result = new AsyncResultImpl<WebResult<bool>>(null);

            var data = new Dictionary<string, string>();
            data["point"] = type;
            data["device"] = SystemInfo.deviceModel;

            var deviceID = SystemInfo.deviceUniqueIdentifier;

            // The device ID goes into the URL path, while the point type and device model go in
            // the form body.
            var url = URL_Collect.Formatx(AccessServerHost, AccessServerName, PFMarking, deviceID);

            // The returned result is not kept, so Collect gives its caller no way to learn whether
            // the registration succeeded.
            GameWebHelper.PostRWebResult<bool>(url, data);
        }

        #endregion
    }
}
