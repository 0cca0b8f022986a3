using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// PlayerRemoteService
    /// </summary>
    public class PlayerRemoteService : RemoteService
    {
        public const int P_Bind = 100111;
		public const int P_Create = 100103;
		public const int P_GetActivitySwitches = 100112;
		public const int P_GetPower = 100107;
		public const int P_GetRemindInfo = 100106;
		public const int P_Guide = 100110;
		public const int P_LoadGame = 100104;
		public const int P_Login = 100001;
		public const int P_Ping = 100113;
		public const int P_Relogin = 100002;
		public const int P_Rename = 100108;
		public const int P_Resend = 100004;
		public const int P_TestModify = 100105;
		public const int P_UseGifCard = 100109;
    
		
		/// <summary>
		/// 绑定
		/// </summary>
		public ServerResult Bind()
		{
			object[] args = new object[0];
			return this.SS.Send(P_Bind, args);
		}
		
		/// <summary>
		/// 创建角色
		/// </summary>
		/// <param name="playerName">名</param>
		/// <param name="genderID">性别</param>
		public ServerResult Create(string playerName, int genderID)
		{
			object[] args = new object[2] { playerName, genderID };
			return this.SS.Send(P_Create, args);
		}
		
		/// <summary>
		/// 获取活动开关
		/// </summary>
		public ServerResult GetActivitySwitches()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetActivitySwitches, args);
		}
		
		/// <summary>
		/// 取得行动力总数
		/// </summary>
		public ServerResult GetPower()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetPower, args);
		}
		
		/// <summary>
		/// 获取提示信息
		/// </summary>
		public ServerResult GetRemindInfo()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetRemindInfo, args);
		}
		
		/// <summary>
		/// 提交引导操作
		/// </summary>
		/// <param name="guideID">引导项ID</param>
		/// <param name="skip">是否跳过</param>
		public ServerResult Guide(int guideID, bool skip)
		{
			object[] args = new object[2] { guideID, skip };
			return this.SS.Send(P_Guide, args);
		}
		
		/// <summary>
		/// 游戏载入
		/// </summary>
		public ServerResult LoadGame()
		{
			object[] args = new object[0];
			return this.SS.Send(P_LoadGame, args);
		}
		
		/// <summary>
		/// 登陆
		/// </summary>
		/// <param name="account">账号</param>
		/// <param name="key">密钥</param>
		/// <param name="antiAddiction">防沉迷级别</param>
		/// <param name="ticket">Ticket</param>
		public ServerResult Login(string account, string key, int antiAddiction, string ticket)
		{
			object[] args = new object[4] { account, key, antiAddiction, ticket };
			return this.SS.Send(P_Login, args);
		}
		
		/// <summary>
		/// Ping
		/// </summary>
		public ServerResult Ping()
		{
			object[] args = new object[0];
			return this.SS.Send(P_Ping, args);
		}
		
		/// <summary>
		/// 重连
		/// </summary>
		/// <param name="account">账号</param>
		/// <param name="key">密钥</param>
		/// <param name="antiAddiction">防沉迷级别</param>
		/// <param name="ticket">Ticket</param>
		public ServerResult Relogin(string account, string key, int antiAddiction, string ticket)
		{
			object[] args = new object[4] { account, key, antiAddiction, ticket };
			return this.SS.Send(P_Relogin, args);
		}
		
		/// <summary>
		/// 改名
		/// </summary>
		/// <param name="playerName">名字</param>
		/// <param name="genderID">性别</param>
		public ServerResult Rename(string playerName, int genderID)
		{
			object[] args = new object[2] { playerName, genderID };
			return this.SS.Send(P_Rename, args);
		}
		
		/// <summary>
		/// 补偿通知
		/// </summary>
		/// <param name="lastNumber">最后一个补偿ID</param>
		public ServerResult Resend(int lastNumber)
		{
			object[] args = new object[1] { lastNumber };
			return this.SS.Send(P_Resend, args);
		}
		
		/// <summary>
		/// 调试修改
		/// </summary>
		/// <param name="itemID">ItemID</param>
		/// <param name="tradeTypeID">贸易类型ID</param>
		/// <param name="num">数量</param>
		public ServerResult TestModify(int itemID, int tradeTypeID, long num)
		{
			object[] args = new object[3] { itemID, tradeTypeID, num };
			return this.SS.Send(P_TestModify, args);
		}
		
		/// <summary>
		/// 使用礼品卡
		/// </summary>
		/// <param name="cardKey">cardKey</param>
		public ServerResult UseGifCard(string cardKey)
		{
			object[] args = new object[1] { cardKey };
			return this.SS.Send(P_UseGifCard, args);
		}
    }
}
