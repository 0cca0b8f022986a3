using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// WorldRemoteService
    /// </summary>
    public class WorldRemoteService : RemoteService
    {
        public const int P_CapitalStation = 100416;
		public const int P_CityStation = 100405;
		public const int P_ComeBack = 100410;
		public const int P_GetCapital = 100414;
		public const int P_GetCapitalRaided = 100422;
		public const int P_GetCapitalStation = 100420;
		public const int P_GetCapitalsOccupyInfo = 100423;
		public const int P_GetCityRole = 100409;
		public const int P_GetPlaces = 100401;
		public const int P_GetWorld = 100400;
		public const int P_MarchSpeedUp = 100408;
		public const int P_Mine = 100403;
		public const int P_OrderCapitalStation = 100419;
		public const int P_OrderCityStation = 100413;
		public const int P_RaidCapital = 100415;
		public const int P_ReconnoitreCapital = 100421;
		public const int P_ReconnoitreCity = 100412;
		public const int P_ReconnoitreMine = 100411;
		public const int P_RejectCapitalStation = 100418;
		public const int P_RejectCityStation = 100407;
		public const int P_Relocate = 100402;
		public const int P_RobCity = 100404;
		public const int P_UpdateCapitalStation = 100417;
		public const int P_UpdateCityStation = 100406;
    
		
		/// <summary>
		/// 都城驻军
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="embattled">编阵信息</param>
		public ServerResult CapitalStation(int capitalID, Assets.Src.SG.Server.DTO.EmbattledDTO embattled)
		{
			object[] args = new object[2] { capitalID, embattled };
			return this.SS.Send(P_CapitalStation, args);
		}
		
		/// <summary>
		/// 城市驻军
		/// </summary>
		/// <param name="cityID">玩家城市ID</param>
		/// <param name="location">地图位置</param>
		/// <param name="embattled">编阵信息</param>
		public ServerResult CityStation(long cityID, Assets.Src.SG.Server.DTO.PositionDTO location, Assets.Src.SG.Server.DTO.EmbattledDTO embattled)
		{
			object[] args = new object[3] { cityID, location, embattled };
			return this.SS.Send(P_CityStation, args);
		}
		
		/// <summary>
		/// 撤回
		/// </summary>
		/// <param name="questID">questID</param>
		public ServerResult ComeBack(long questID)
		{
			object[] args = new object[1] { questID };
			return this.SS.Send(P_ComeBack, args);
		}
		
		/// <summary>
		/// 都城
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		public ServerResult GetCapital(int capitalID)
		{
			object[] args = new object[1] { capitalID };
			return this.SS.Send(P_GetCapital, args);
		}
		
		/// <summary>
		/// 查询掠夺历史
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="page">页码</param>
		public ServerResult GetCapitalRaided(int capitalID, int page)
		{
			object[] args = new object[2] { capitalID, page };
			return this.SS.Send(P_GetCapitalRaided, args);
		}
		
		/// <summary>
		/// 查询都城驻军
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		public ServerResult GetCapitalStation(int capitalID)
		{
			object[] args = new object[1] { capitalID };
			return this.SS.Send(P_GetCapitalStation, args);
		}
		
		/// <summary>
		/// 查询都城占领信息
		/// </summary>
		public ServerResult GetCapitalsOccupyInfo()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetCapitalsOccupyInfo, args);
		}
		
		/// <summary>
		/// 查询玩家城市规则
		/// </summary>
		/// <param name="cityID">玩家城市ID</param>
		/// <param name="location">地图位置</param>
		public ServerResult GetCityRole(long cityID, Assets.Src.SG.Server.DTO.PositionDTO location)
		{
			object[] args = new object[2] { cityID, location };
			return this.SS.Send(P_GetCityRole, args);
		}
		
		/// <summary>
		/// 读取区域地域图信息
		/// </summary>
		/// <param name="width">宽度</param>
		/// <param name="height">高度</param>
		/// <param name="positions">不需要FOG的坐标集合</param>
		public ServerResult GetPlaces(int width, int height, Assets.Src.SG.Server.DTO.PositionListDTO positions)
		{
			object[] args = new object[3] { width, height, positions };
			return this.SS.Send(P_GetPlaces, args);
		}
		
		/// <summary>
		/// 读取世界地图信息
		/// </summary>
		public ServerResult GetWorld()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetWorld, args);
		}
		
		/// <summary>
		/// 使用战旗加速
		/// </summary>
		/// <param name="questID">questID</param>
		public ServerResult MarchSpeedUp(long questID)
		{
			object[] args = new object[1] { questID };
			return this.SS.Send(P_MarchSpeedUp, args);
		}
		
		/// <summary>
		/// 采矿
		/// </summary>
		/// <param name="location">地图位置</param>
		/// <param name="embattled">编阵信息</param>
		public ServerResult Mine(Assets.Src.SG.Server.DTO.PositionDTO location, Assets.Src.SG.Server.DTO.EmbattledDTO embattled)
		{
			object[] args = new object[2] { location, embattled };
			return this.SS.Send(P_Mine, args);
		}
		
		/// <summary>
		/// 编辑都城驻军权限
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="settings">设置项目</param>
		public ServerResult OrderCapitalStation(int capitalID, Assets.Src.SG.Server.DTO.StationSettingListDTO settings)
		{
			object[] args = new object[2] { capitalID, settings };
			return this.SS.Send(P_OrderCapitalStation, args);
		}
		
		/// <summary>
		/// 编辑城市驻军权限
		/// </summary>
		/// <param name="settings">设置项目</param>
		public ServerResult OrderCityStation(Assets.Src.SG.Server.DTO.StationSettingListDTO settings)
		{
			object[] args = new object[1] { settings };
			return this.SS.Send(P_OrderCityStation, args);
		}
		
		/// <summary>
		/// 攻打都城
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="legionID">军团ID</param>
		/// <param name="guardID">援军武将ID</param>
		/// <param name="embattled">编阵信息</param>
		public ServerResult RaidCapital(int capitalID, long legionID, int guardID, Assets.Src.SG.Server.DTO.EmbattledDTO embattled)
		{
			object[] args = new object[4] { capitalID, legionID, guardID, embattled };
			return this.SS.Send(P_RaidCapital, args);
		}
		
		/// <summary>
		/// 侦查都城
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="legionID">军团ID</param>
		/// <param name="guardID">援军武将ID</param>
		public ServerResult ReconnoitreCapital(int capitalID, long legionID, int guardID)
		{
			object[] args = new object[3] { capitalID, legionID, guardID };
			return this.SS.Send(P_ReconnoitreCapital, args);
		}
		
		/// <summary>
		/// 侦查城市
		/// </summary>
		/// <param name="targetID">目标ID</param>
		public ServerResult ReconnoitreCity(long targetID)
		{
			object[] args = new object[1] { targetID };
			return this.SS.Send(P_ReconnoitreCity, args);
		}
		
		/// <summary>
		/// 侦查矿区
		/// </summary>
		/// <param name="mineID">矿区ID</param>
		public ServerResult ReconnoitreMine(long mineID)
		{
			object[] args = new object[1] { mineID };
			return this.SS.Send(P_ReconnoitreMine, args);
		}
		
		/// <summary>
		/// 撤离都城驻军武将/援军
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="targetPlayerID">目标player_id</param>
		/// <param name="stationID">驻军ID, 与army</param>
		public ServerResult RejectCapitalStation(int capitalID, long targetPlayerID, long stationID)
		{
			object[] args = new object[3] { capitalID, targetPlayerID, stationID };
			return this.SS.Send(P_RejectCapitalStation, args);
		}
		
		/// <summary>
		/// 撤离城市驻军武将/援军
		/// </summary>
		/// <param name="targetPlayerID">目标player_id</param>
		/// <param name="stationID">stationID</param>
		public ServerResult RejectCityStation(long targetPlayerID, long stationID)
		{
			object[] args = new object[2] { targetPlayerID, stationID };
			return this.SS.Send(P_RejectCityStation, args);
		}
		
		/// <summary>
		/// 搬迁城市
		/// </summary>
		/// <param name="location">地图位置</param>
		/// <param name="relocateTypeID">搬迁类型ID</param>
		public ServerResult Relocate(Assets.Src.SG.Server.DTO.PositionDTO location, int relocateTypeID)
		{
			object[] args = new object[2] { location, relocateTypeID };
			return this.SS.Send(P_Relocate, args);
		}
		
		/// <summary>
		/// 攻打玩家城市
		/// </summary>
		/// <param name="cityID">玩家城市ID</param>
		/// <param name="location">地图位置</param>
		/// <param name="embattled">编阵信息</param>
		public ServerResult RobCity(long cityID, Assets.Src.SG.Server.DTO.PositionDTO location, Assets.Src.SG.Server.DTO.EmbattledDTO embattled)
		{
			object[] args = new object[3] { cityID, location, embattled };
			return this.SS.Send(P_RobCity, args);
		}
		
		/// <summary>
		/// 设置都城驻军武将是否有权限出驻军以外的出兵
		/// </summary>
		/// <param name="capitalID">都城ID</param>
		/// <param name="targetPlayerID">目标player_id</param>
		/// <param name="stationID">驻军ID</param>
		/// <param name="station">true表示该武将只能出驻</param>
		public ServerResult UpdateCapitalStation(int capitalID, long targetPlayerID, long stationID, bool station)
		{
			object[] args = new object[4] { capitalID, targetPlayerID, stationID, station };
			return this.SS.Send(P_UpdateCapitalStation, args);
		}
		
		/// <summary>
		/// 设置城市驻军武将是否有权限出驻军以外的出兵
		/// </summary>
		/// <param name="targetPlayerID">目标player_id</param>
		/// <param name="stationID">stationID</param>
		/// <param name="station">true表示该武将只能出驻</param>
		public ServerResult UpdateCityStation(long targetPlayerID, long stationID, bool station)
		{
			object[] args = new object[3] { targetPlayerID, stationID, station };
			return this.SS.Send(P_UpdateCityStation, args);
		}
    }
}
