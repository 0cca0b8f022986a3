/*
 * Keeps one player's client-side state: a PlayerDTO fills it at construction, and narrower DTOs
 * later patch only the fields they carry for experience, upgrade, rename and login changes. The
 * full and upgrade overloads also hand the capacity entry to CapacityStore.Ins and refresh the
 * owned PlayerLeaderShip. Head and pendant IDs change through the explicit InnerPlayer methods
 * instead of public setters.
 */
using SLua;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPlayer.Domain.LeaderShip;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain
{
	[CustomLuaClass]
	public class Player : BasicItem<PlayerModel>, InnerPlayer, Item, ItemCore
	{
		private long mPlayerID;

		private int mLevel;

		private string mName;

		private long mExp;

		private long mMaxExp;

		private int mHead;

		private int mHeadPendant;

		private Gender mGender;

		private PlayerLeaderShip mLeaderShip;

		private int mRenameTimes;

		private long mCreateTime;

		private int mLoginDayNum;
		
		public Player(PlayerModel model, PlayerDTO dto,PlayerLeaderShipModel leaderShipModel) : base(model)
		{
			// mLeaderShip must be created before Update runs, because Update(PlayerDTO) ends by
			// calling mLeaderShip.Update, and swapping these lines throws a
			// NullReferenceException. As a result the leadership DTO is applied twice during
			// construction.
			this.mLeaderShip = new PlayerLeaderShip(leaderShipModel,dto.leadership);
			this.Update(dto);
		}
		
		public PlayerLeaderShip LeaderShip
		{
			get{ return mLeaderShip; }
		}
		
		public void Update(PlayerDTO dto)
		{
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
			this.mPlayerID = dto.playerID;
			this.mLevel = dto.level;
			this.mName = dto.name;
			this.mExp = dto.exp;
			this.mMaxExp = dto.maxExp;
			this.mHead = dto.head;
			this.mHeadPendant = dto.headPendant;
			this.mGender = (Gender)dto.gender;
			this.SupplierIDs = dto.suppliers;
			this.mRenameTimes = dto.renameTimes;
			this.mCreateTime = dto.createAt;
			this.mLoginDayNum = dto.loginDayNum;
			this.Update( dto.leadership );
		}

		public void Update(LeaderShipDTO dto){
			this.mLeaderShip.Update(dto);
		}

		public  void Update(PlayerExpAlterDTO dto)
		{
			this.mExp = dto.exp;
			this.mMaxExp = dto.maxExp;
			this.mLevel = dto.level;
		}

		/// <summary>
		/// Unlike the experience-only overload, this one also refreshes capacity and leadership
		/// along with level and experience.
		/// </summary>
		public  void Update(PlayerUpgradeDTO dto)
		{
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
			this.mPlayerID = dto.playerID;
			this.mLevel = dto.level;
			this.mExp = dto.exp;
			this.mMaxExp = dto.maxExp;
			this.Update( dto.leadership );
		}
		
		public  void Update(PlayerRenameDTO dto)
		{
			this.mName = dto.playerName;
			this.mHead = dto.head;
			this.mGender = (Gender)dto.gender;
			this.mRenameTimes = dto.renameTimes;
		}

		public  void Update(PlayerLoginDTO dto)
		{
			this.mLoginDayNum = dto.loginDayNum;
		}

		public override long ID
		{
			get
			{
				// Returns the model's ItemID, which PlayerModel fixes to the PLAYER item type
				// value, so it is the same for every player; use PlayerID to tell players apart.
				return base.Model.ItemID;
			}
		}

		public override string Name
		{
			get
			{
				return this.mName;
			}
		}

		/// <summary>
		/// No Update overload sets this, so it keeps whatever a caller last assigned.
		/// </summary>
		public LegionPosition LegPosition { get; set; }

		public int Level
		{
			get
			{
				return this.mLevel;
			}
		}

		public long PlayerID
		{
			get
			{
				return this.mPlayerID;
			}
		}

		public long Exp
		{
			get
			{
				return this.mExp;
			}
		}

		public long MaxExp
		{
			get
			{
				return this.mMaxExp;
			}
		}

		public Gender Gender
		{
			get
			{
				return this.mGender;
			}
		}

		public int RenameTimes
		{
			get
			{
				return this.mRenameTimes;
			}
		}

		public bool CanRename
		{
			get
			{
				return true;
			}
		}

		public int Head
		{
			get
			{
				return this.mHead;
			}
		}

		public int HeadPendant
		{
			get
			{
				return this.mHeadPendant;
			}
		}

		public int LoginDayNum
		{
			get
			{
				return this.mLoginDayNum;
			}
		}

		public long CreateTime
		{
			get{ return mCreateTime; }
		}

		public bool HasHeadPendant()
		{
			return this.mHeadPendant > 0;
		}

		public bool CheckMySelf(long id)
		{
			return this.mPlayerID == id;
		}

		public override long GetDemandValue(SGDemandType demandType)
		{
			// Both the greater-or-equal and the less-or-equal level demands read the level; for
			// example, PLAYER_LEVEL_GE returns 12 for a level-12 player, and any other demand type
			// returns 0.
			if (demandType.IsIn(SGDemandType.PLAYER_LEVEL_GE, SGDemandType.PLAYER_LEVEL_LE))
			{
				return this.Level;
			}
			return 0L;
		}

		void InnerPlayer.SetHeadID(int headID)
		{
			this.mHead = headID;
		}

		void InnerPlayer.SetHeadPendantID(int headPendantID)
		{
			this.mHeadPendant = headPendantID;
		}
	}
}
