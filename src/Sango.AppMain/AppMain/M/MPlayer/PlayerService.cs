/*
 * Holds the signed-in player's state (player, office, prestige), builds it from the game snapshot
 * in DoStart and keeps it current from server pushes, raising onPlayerChanged after most changes.
 * DoStart registers item models and providers, subscribes the push handlers, registers prompt
 * types and adds a timed looper that polls remind info outside battle. Remote actions (leadership
 * upgrade, promotion, gift card, rename) wait on a ServerResult and show a float or prompt on
 * success. Formula values come from Lua source text stored under localized keys. Player, Office
 * and Prestige stay null until DoStart sets them.
 */
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using Assets.Src.SG.M.MPlayer.Domain.LeaderShip;
using Assets.Src.SG.M.MPlayer.Domain.Prestige;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MActivity;
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using Assets.Src.SG.M.MLegionCampaign;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer {
	/// <summary>
	/// Serves as item provider for the PLAYER and EXPLOIT item types and as func-prompt provider
	/// for three prompt types, all registered in DoStart.
	/// </summary>
	class PlayerService : PushReceiverService, ItemProvider, FuncPromptProvider {

		/// <summary>
		/// Parameter name under which a level is passed to the Lua formulas run through
		/// LuaUtils.RunFxGetInt.
		/// </summary>
		private const string LUA_PNAME_LEVEL = "level";
		[Inject(false)]
		private GameDTOHolder gameDTOHolder;
		[Inject(false)]
		private ItemService mItemService;
		[Inject(false)]
		private ResourcesService mResService;
		[Inject(false)]
		private LeaderRemoteService mLeaderRS;
		[Inject(false)]
		private PlayerEventGroup mPlayerEG;
		[Inject(false)]
		private SGViewFacade ViewFacade;
		[Inject(false)]
		private SystemEventGroup mSystemEG;
		[Inject(false)]
		private PlayerRemoteService mPlayerRS;
		[Inject(false)]
		private BattleService mBattleService;
		[Inject(false)]
		private AuthService mAuthService;
		[Inject(false)]
		private FloatService mFS;
		[Inject(false)]
		private LegionCampaignService mLCS;
		[Inject(false)]
		private ActivityService mActivityService;
		[Inject(false)]
		private ViewService mViewService;
		[Inject(false)]
		private MBattle.BattleEventGroup mBEG;
		[Inject(false)]
		private GuideService mGuideService;
		[Inject(false)]
		private PackagesService mPackagesService;
		[Inject(false)]
		private LoopService mLoopService;

		private Player mPlayer;
		/// <summary>
		/// Stays null when the snapshot carries no office DTO.
		/// </summary>
		private Office mOffice;
		/// <summary>
		/// Replaced whole from an ExploitDTO, then changed in place by ExploitAlterDTO pushes.
		/// </summary>
		private PlayerPrestige mPrestige;
		private IList<OSActivityRemind> mOSActivityRemindList = new List<OSActivityRemind>();
		/// <summary>
		/// ID of the last opened upgrade-content view, checked so a second one is not opened while
		/// it is still active.
		/// </summary>
		private int mUpgradeConViewID;
		private Looper mCheckRemindLooper;
		/// <summary>
		/// Last activitySwitchLoadTime seen from the server; 0 means none seen yet, so the first
		/// remind response only records it.
		/// </summary>
		private long activitySwitchLoadTime;

		public Player Player {
			get {
				return mPlayer;
			}
		}

		public bool HadRename() {
			return mPlayer.RenameTimes > 0;
		}

		public Office Office {
			get {
				return mOffice;
			}
		}

		public PlayerPrestige Prestige {
			get {
				return mPrestige;
			}
		}

		public PlayerLeaderShip LeaderShip {
			get {
				return mPlayer.LeaderShip;
			}
		}

		/// <summary>
		/// Answers item lookups by ID: the player for the player's item ID, the prestige for its
		/// item ID, otherwise null.
		/// </summary>
		Item ItemProvider.GetSingleItem(int itemID) {
			if (itemID == mPlayer.ItemID) {
				return mPlayer;
			}
			if (itemID == mPrestige.ItemID) {
				return mPrestige;
			}
			return null;
		}

		public bool IsMyself(long playerID) {
			return mPlayer.PlayerID == playerID;
		}

		/// <summary>
		/// Picks the first OFFICE item model whose OfficeType matches the requested type.
		/// </summary>
		public OfficeModel GetOfficeModel(OfficeType type) {
			return mItemService.GetItemModels<OfficeModel>(SGItemType.OFFICE)
				.Stream()
				.Filter(model => model.OfficeType == type)
				.GetFirst().Value;
		}

		/// <summary>
		/// A null DTO leaves the current office in place and raises no event.
		/// </summary>
		private void UpdateOffice(OfficeDTO dto) {
			if (dto.IsNotNull()) {
				mOffice = new Office(GetOfficeModel(dto.typeID.ToEnum<OfficeType>()), dto);
				mPlayerEG.onPlayerChanged.Trigger(this);
			}
		}

		private void UpdatePrestige(ExploitDTO dto)
		{
			if (dto.IsNotNull())
			{
				// Writes the new Exp to per-player prefs under PRESTIGE_NUMBER so the stored value
				// follows every prestige change.
				this.mPrestige = new PlayerPrestige(mItemService.GetItemModel<PlayerPrestigeModel>(1113000000), dto);
				PrefStore.ForPlayer()["PRESTIGE_NUMBER"] = mPrestige.Exp;
                mPlayerEG.onPlayerChanged.Trigger(this);
			}
		}

		private void UpdatePrestige(ExploitAlterDTO dto)
		{
			// Applies the change to the existing prestige object, so a prestige built from the
			// snapshot must already exist.
			mPrestige.Update(dto);
			PrefStore.ForPlayer()["PRESTIGE_NUMBER"] = mPrestige.Exp;
			mPlayerEG.onPlayerChanged.Trigger(this);
		}

		public int GetProsperitySoilderNum(int level) {
			// Convert.ToInt32 rounds the Lua double to the nearest integer, with halves going to
			// the even value, so 2.5 becomes 2 and 3.5 becomes 4.
			return Convert.ToInt32(LuaService.Ins.DoFuncString<double>((string)Local.Ins["PLAYER_PROSPERITY_SOILDER_NUM_LUA"], level));
		}

		public int GetProsperityLevel() {
			Resource resource = mResService.GetResource(ResourcesType.BOOM);
			// Feeds the current BOOM resource amount into the level formula.
			return Convert.ToInt32(LuaService.Ins.DoFuncString<double>((string)Local.Ins["PLAYER_PROSPERITY_LEVEL_LUA"], resource.Number));
		}

		public int GetProsperityNumByLevel(int level) {
			string _L;
			_L = "PLAYER_PROSPERITY_NUM_BY_LEVEL_LUA".GetLan();
			Dictionary<string, object> _P;
			_P = new Dictionary<string, object>();
			_P.Add(LUA_PNAME_LEVEL, level);
			// Unlike the neighbouring formulas, passes the level as the named parameter "level"
			// instead of a positional argument.
			return LuaUtils.RunFxGetInt(_L, _P, false);
		}

		public int GetLeaderShipSoilderNum(int leaderShipLevel) {
			return Convert.ToInt32(LuaService.Ins.DoFuncString<double>((string)Local.Ins["PLAYER_LEADER_SHIP_ADD_SOILDER_NUM_LUA"], leaderShipLevel));
		}

		public int GetLeaderShipUpgradeRate(int leaderShipLevel) {
			string _L;
			_L = LeaderShip.Model.SuccRate;
			Dictionary<string, object> _P;
			_P = new Dictionary<string, object>();
			_P.Add(LUA_PNAME_LEVEL, leaderShipLevel);
			// The success-rate formula comes from the leadership model; integer division drops the
			// remainder, so a result of 7550 gives 75.
			return LuaUtils.RunFxGetInt(_L, _P, false) / 100;
		}

		public string GetTitle() {
			Resource resource = mResService.GetResource(ResourcesType.PRESTIGE);
			// The title comes from the current PRESTIGE resource amount.
			return LuaService.Ins.DoFuncString<string>((string)Local.Ins["PLAYER_DETAIL_INFO_TITLE_LUA"], resource.Number);
		}

		/// <summary>
		/// Runs GainFame as a job; callers can yield on the returned Yieldable.
		/// </summary>
		public Yieldable GainPrestige() {
			return OnGainPrestige().RunAsJob();
		}

		private IEnumerator<Yieldable> OnGainPrestige() {
			ServerService.ServerResult result = mLeaderRS.GainFame();
			yield return result;
			if (result.Succeed) {
			}
		}

		public Yieldable UpgradeLeaderShip(UpgradeLeaderShipType type) {
			return DoUpgradeLeaderShip(type).RunAsJob();
		}

		/// <summary>
		/// On success, floats the image named by the localized key; failure shows nothing here.
		/// </summary>
		private IEnumerator<Yieldable> DoUpgradeLeaderShip(UpgradeLeaderShipType type) {
			ServerService.ServerResult result = mLeaderRS.UpgradeLeadership((int)type);
			yield return result;
			if (result.Succeed) {
                mFS.FloatImage("PLAYER_LEADER_SHIP_UPGRADE_FLOAT_IMG_NAME".GetLan());
			}
		}

		public Yieldable UpgradeOffice() {
			return DoUpgradeOffice().RunAsJob();
		}

		public void HandlePlayerRenameDTO(PlayerRenameDTO dto) {
			mPlayer.Update(dto);
			mPlayerEG.onPlayerChanged.Trigger(this);
			// A count of exactly 1 after the update marks the first rename, which is reported to
			// AuthService as role creation.
			if (mPlayer.RenameTimes == 1) {
				mAuthService.OnCreateRole(mPlayer);
			}
		}

		private IEnumerator<Yieldable> DoUpgradeOffice() {
			ServerService.ServerResult result = mLeaderRS.Promotion();
			yield return result;
			if (result.Succeed) {
				ViewFacade.OpenPrompt("COMMON_UPGRADE_SUCCESS_PROMPT".GetLan());
			}
		}

		public ActionResult LeaderShipActionResult {
			get {
				// Evaluates the upgrade action against the next level, so level 4 is checked as 5.
				return mItemService.TryToDoAction(LocalAction.LEADER_SHIP_UPGRADE, Player.LeaderShip, new Dictionary<string, object>{
					{LUA_PNAME_LEVEL, Player.LeaderShip.Level + 1}
				});
			}
		}

		private IEnumerator<Yieldable> GetRemindInfo() {
			while (true) {
				yield return Jobs.Wait(() => !mBattleService.InBattle);
				yield return DoGetRemindInfo().RunAsJob();
				yield return Jobs.WaitSecond(30);
			}
		}

		/// <summary>
		/// Fetches remind info once and fans it out: MAIL and FRIEND_BLESS reminders with a 0.5 s
		/// pause after each, the legion campaign award count, the OS activity reminders, the
		/// coliseum building label and, when needed, an activity switch refresh.
		/// </summary>
		private IEnumerator<Yieldable> DoGetRemindInfo() {
			ServerService.ServerResult result = mPlayerRS.GetRemindInfo();
			yield return result;
			if (result.Succeed) {
				RemindDTO dto = result.Response.GetBody<RemindDTO>();
				if (dto.unReadMailNum > 0) {
					mPlayerEG.onNewRemind.Trigger(this, FuncPromptType.MAIL);
					yield return Jobs.WaitSecond(0.5f);
				}
				if (dto.friendGiftNum > 0) {
					mPlayerEG.onNewRemind.Trigger(this, FuncPromptType.FRIEND_BLESS);
					yield return Jobs.WaitSecond(0.5f);
				}
				mLCS.UpdateAwardNum(dto.LegionCampaignAward);
				SetOSActivityRemind(dto);

				// Falls back to the localized default name when the server sends a blank
				// first-place name.
				string firstName = "COLISEUM_DEFAULT_RANK_PLAYER_NAME".GetLan();
				if (dto.firstColiseumName.IsNotBlank()) {
					firstName = dto.firstColiseumName;
				}
				mPlayerEG.onUpdateBuildingShowInfo.Trigger(this, (int)Local.Ins["COLISEUM_ITEMID"], firstName);

				// Refreshes only when an earlier value exists and differs; the first response
				// after start only records the value.
				if (this.activitySwitchLoadTime != 0L && this.activitySwitchLoadTime != dto.activitySwitchLoadTime)
				{
					this.mActivityService.RefreshActivitySwitches();
				}
				this.activitySwitchLoadTime = dto.activitySwitchLoadTime;
			}
		}

		public void SetOSActivityRemind(RemindDTO dto) {
			// Cleared on every call, so a null osDayRemindList leaves the list empty and raises no
			// OSACTIVITY reminder.
			mOSActivityRemindList.Clear();
			if (dto.osDayRemindList.IsNotNull()) {
				// Sorted by dayNum ascending, e.g. days 3, 1, 2 become 1, 2, 3.
				dto.osDayRemindList.Stream().Sort((a, b) => {
					return a.dayNum - b.dayNum;
				}).ForEach(i => {
					mOSActivityRemindList.Add(new OSActivityRemind(i));
				});
				mPlayerEG.onNewRemind.Trigger(this, FuncPromptType.OSACTIVITY);
			}
		}

		public IList<OSActivityRemind> GetOSActivityRemindList() {
			return mOSActivityRemindList;
		}

		/// <summary>
		/// Starts the job and returns nothing, so callers cannot wait for the result.
		/// </summary>
		public void UseGifCard(string cardKey) {
			DoUseGifCard(cardKey).RunAsJob();
		}

		private IEnumerator<Yieldable> DoUseGifCard(string cardKey) {
			ServerService.ServerResult result = mPlayerRS.UseGifCard(cardKey);
			yield return result;
			if (result.Succeed) {
				ViewFacade.OpenPrompt("USE_GIFT_CARD_SUCC".GetLan());
			}
		}

		public void Rename(string name, Gender gender) {
			// Uses a callback instead of a job; on success the returned rename DTO goes through
			// HandlePlayerRenameDTO, which updates the player and raises the events.
			mPlayerRS.Rename(name, gender.ToInt()).SetCallback(result => {
				if (result.Succeed) {
					HandlePlayerRenameDTO(result.Response.GetBody<PlayerRenameDTO>());
					this.DebugInEditor("改名成功 -->> {0}", result.Response.Body);
					ViewFacade.OpenPrompt("CREATE_ROLE_VIEW_RENAME_SUCCESS_PROMPT".GetLan());
				}
			});
		}

		/// <summary>
		/// LEADER_SHIP_UPGRADE gives the count of the leadership cost goods held; UPGRADE_OFFICE
		/// gives the converted Satisfied flag for promotion to the next office, or 0 without one;
		/// GAIN_EXPLOIT sums the resource amounts of every prestige level model's ResType; other
		/// types give 0.
		/// </summary>
		public int GetFuncPromptValue(FuncPromptType type) {
			if (type == FuncPromptType.LEADER_SHIP_UPGRADE) {
				return mPackagesService.GetGoodsNum(Player.LeaderShip.Model.CostGoodsItemID).ToInt();
			} else if (type == FuncPromptType.UPGRADE_OFFICE) {
				if (Office.Model.HasNextOffice()) {
					return mItemService.TryToDoAction(LocalAction.LEADER_PROMOTION_NORMAL, mItemService.GetItemModel<OfficeModel>(Office.Model.NextOfficeAlias)).Satisfied.ToInt();
				}
			} else if (type == FuncPromptType.GAIN_EXPLOIT) {
				IList<PlayerPrestigeLevelModel> modelList = mItemService.GetItemModels<PlayerPrestigeLevelModel>(SGItemType.PRESTIGE_LEVEL);
				int totalNum = 0;
				for (int i = 0; i < modelList.Count; i++) {
					totalNum += mResService.GetResourceNum(modelList[i].ResType).ToInt();
				}
				return totalNum;
			}
			return 0;
		}

		private IDictionary<int, PlayerUpgradeContent> mPlayerUpgradeContentDic;
		/// <summary>
		/// Splits the localized list on '|' and parses each piece as a JSON PlayerUpgradeContent
		/// keyed by Level; Dictionary.Add throws on a repeated level.
		/// </summary>
		private void InitPlayerUpgradeContent() {
			mPlayerUpgradeContentDic = new Dictionary<int, PlayerUpgradeContent>();
			(Local.Ins["PLAYER_UPGRADE_CONTENT_LIST"].Value).Split('|').Stream().ForEach(i => {
				PlayerUpgradeContent c = JsonUtility.FromJson<PlayerUpgradeContent>(i);
				mPlayerUpgradeContentDic.Add(c.Level, c);
			});
		}

		public PlayerUpgradeContent GetUpgradeContent(int level) {
			// The indexer throws KeyNotFoundException for a level with no parsed content.
			return mPlayerUpgradeContentDic[level];
		}

		private IEnumerator<Yieldable> DoOpenPlayerUpgradeContent(int level) {
			// Waits for the battle result view to close before opening the upgrade content.
			yield return mBEG.onResultClosed.Wait();
			mUpgradeConViewID = ViewFacade.OpenPlayerUpgradeContent(level);
		}

		private void CheckRemindLoop() {
			// Skipped during battle; the next looper tick tries again.
			if (mBattleService.InBattle) {
				return;
			}
			DoGetRemindInfo().RunAsJob();
		}

		/// <summary>
		/// Models and providers are registered before the Player is built, and office and prestige
		/// come from the snapshot before any push handler is added.
		/// </summary>
		protected override IEnumerator<Yieldable> DoStart() {
			PlayerModel playerModel = new PlayerModel();
			mItemService.AddModel(playerModel);
			mItemService.AddModel(new PlayerPrestigeModel());
			mItemService.RegisterItemProvider(this, SGItemType.PLAYER);
			mItemService.RegisterItemProvider(this, SGItemType.EXPLOIT);

			PlayerDTO playerDTO = gameDTOHolder.GameDTO.player;
			this.mPlayer = new Player(playerModel, playerDTO, mItemService.GetItemModel<PlayerLeaderShipModel>(1114000000));
			LegionMemberInfoDTO legionMemberDTO = gameDTOHolder.GameDTO.legionMember;
			if (legionMemberDTO.IsNotNull()) {
				this.mPlayer.LegPosition = (LegionPosition)legionMemberDTO.position;
			}
			UpdateOffice(gameDTOHolder.GameDTO.office);
			UpdatePrestige(gameDTOHolder.GameDTO.exploit);

			AddOnPush<OfficeDTO>(UpdateOffice);
			AddOnPush<ExploitAlterDTO>(UpdatePrestige);
			AddOnPush<LeaderShipDTO>(lSDTO => {
				lSDTO.DebugDTO();
				mPlayer.Update(lSDTO);
				mPlayerEG.onPlayerChanged.Trigger(this);
			});
			AddOnPush<PlayerExpAlterDTO>(expAlterDTO => {
				expAlterDTO.DebugDTO();
				mPlayer.Update(expAlterDTO);
				mPlayerEG.onPlayerChanged.Trigger(this);
			});
			AddOnPush<PlayerDTO>(dto => {
				mPlayer.Update(dto);
			});
			AddOnPush<PlayerUpgradeDTO>(dto => {
				// During a guide only the upgrade effect plays; otherwise the content view opens
				// unless one is already active, deferred until the battle result closes when the
				// action is in the localized list.
				if (mGuideService.InGuide) {
					ViewFacade.OpenPlayerUpgradeEffect(dto.action);
				} else if (!mViewService.CheckViewActive(mUpgradeConViewID)) {
					if ("COMMON_PLAYER_UPGRADE_EFFECT_ACTION_LIST".GetLan().SplitByChar(',').Contains(dto.action.ToString())) {
						// The level passed here is read before mPlayer.Update(dto) runs below.
						DoOpenPlayerUpgradeContent(mPlayer.Level).RunAsJob();
					} else {
						mUpgradeConViewID = ViewFacade.OpenPlayerUpgradeContent(mPlayer.Level);
					}
				}
				mPlayer.Update(dto);
				mPlayerEG.onPlayerChanged.Trigger(this);
				mAuthService.OnPlayerUpgrade(mPlayer);
			});
			AddOnPush<LegionPositionDTO>(dto => {
				this.mPlayer.LegPosition = (LegionPosition)dto.position;
			});
			AddOnPush<PlayerLoginDTO>(dto => {
				mPlayer.Update(dto);
			});

			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.LEADER_SHIP_UPGRADE, FuncPromptType.UPGRADE_OFFICE, FuncPromptType.GAIN_EXPLOIT);

			// Polls remind info once on entering the game, before the first looper tick.
			mSystemEG.onEnterGame.AddHandler(() => {
				DoGetRemindInfo().RunAsJob();
			});

			// Adds CheckRemindLoop on a timed looper built with 31f; DoStop removes it through the
			// stored reference.
			mCheckRemindLooper = Looper.ForTime(LoopGroup.NORMAL, 0, 31f).SetAction(CheckRemindLoop);
			mLoopService.AddLooper(mCheckRemindLooper);

			// Reset so the first remind response after a start never triggers an activity switch
			// refresh.
			this.activitySwitchLoadTime = 0L;

			InitPlayerUpgradeContent();
			
			yield break;
		}

		protected override void DoStop() {
			// Removes the looper before dropping the reference, since removal needs the same
			// instance.
			mLoopService.RemoveLooper(mCheckRemindLooper);
			mCheckRemindLooper = null;
			mOSActivityRemindList.Clear();
		}
	}
}
