/*
 * Describes where and why a troop is being sent, and is built only through static factory methods
 * because the constructor is private. Each factory sets a TroopsJob and a FormType, plus only the
 * fields that job uses. Map jobs get a Place, the player's own position and a level. NPC camp jobs
 * get an item ID and a level from an NpcTroopModel. Capital, arena and escort jobs set their own
 * extras. Fields a factory does not set keep their defaults (null, 0 or false), so readers should
 * check TroopsJob before relying on a property.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MForm.Domain{
	public class TroopTarget{
		private TroopsJob mTroopsJob;
		private FormType mFormType;
	
		private string mName;
	
		private string mTargetDesc;
	
		private bool mMopUp;
		private bool mStation;
		private bool mLegCamp;
		private Place mPlace;
		private FF.Common.Pos mSelfPos;
	    private CapitalAttackParams mCapitalAttParams;
	    private int mItemID;
	    private int mLevel;
        private long mID;

        private IList<int> escortHelpQualities;

        private int capitalID;
	
		private TroopTarget(){}
	
		/// <summary>
		/// Shared setup for map jobs: sets FormType JOBS, stores the place and own position, and
		/// copies the level only when the place is a mine, city or text place; any other Place
		/// leaves Level at 0.
		/// </summary>
		private static TroopTarget CreateBasicTroopTarget(Place place,FF.Common.Pos selfPos,string targetDesc){
			TroopTarget target = new TroopTarget();
			target.mFormType = FormType.JOBS;
			
			target.mPlace = place;
			if(place is MinePlace){
	    		target.mLevel = ((MinePlace)place).Level;
	    	}else if(place is CityPlace){
	    		target.mLevel = ((CityPlace)place).Level;
	    	}else if(place is MCommon.Report.Domain.TextPlace){
	    		target.mLevel = (int)((MCommon.Report.Domain.TextPlace)place).Level;
	    	}
			
			target.mSelfPos = selfPos;
			
			target.mTargetDesc = targetDesc;
			
			return target;
		}
		
		/// <summary>
		/// Shared setup for NPC camp jobs: FormType BATTLE, with the item ID passed in and the
		/// description and level taken from the NPC troop config. No Place is set.
		/// </summary>
		private static TroopTarget CreateBasicTroopTarget(MNpc.Domain.NpcTroopModel model, int itemID){
			TroopTarget target = new TroopTarget();
			
			target.mFormType = FormType.BATTLE;
			
			target.mItemID= itemID;
			
			target.mTargetDesc = model.Name;
			target.mLevel = model.Level;
			
			return target;
		}
	
		/// <summary>
		/// City defence sets no place, position or level; only the job, the MAIN_CITY formation and
		/// the description are set.
		/// </summary>
		public static TroopTarget CreateTroopTargetForCityDef(string targetDesc){
			TroopTarget target = new TroopTarget();
			target.mTroopsJob = TroopsJob.CITY_DEF;
			
			target.mFormType = FormType.MAIN_CITY;
			
			target.mTargetDesc = targetDesc;
			
			return target;
		}
	
		public static TroopTarget CreateTroopTargetForCityRob(Place place,FF.Common.Pos selfPos,string targetDesc){
			TroopTarget target = CreateBasicTroopTarget(place,selfPos,targetDesc);
			target.mTroopsJob = TroopsJob.CITY_ROB;
			return target;
		}
	
		public static TroopTarget CreateTroopTargetForCityStation(Place place,FF.Common.Pos selfPos,string targetDesc){
			TroopTarget target = CreateBasicTroopTarget(place,selfPos,targetDesc);
			target.mTroopsJob = TroopsJob.CITY_STATION;
			// Station jobs also raise IsStation.
			target.mStation = true;
			return target;
		}
	
		public static TroopTarget CreateTroopTargetForMine(Place place,FF.Common.Pos selfPos,string targetDesc){
			TroopTarget target = CreateBasicTroopTarget(place,selfPos,targetDesc);
			target.mTroopsJob = TroopsJob.MINE;
			return target;
		}

        /// <summary>
        /// Built from scratch rather than from a Place, so Level stays 0 and the target is
        /// identified only by capital ID and item ID.
        /// </summary>
        public static TroopTarget CreateTroopTargetForCapitalWar(int capitalID, int itemID, string targetDesc)
        {
			TroopTarget target = new TroopTarget();
			target.mTroopsJob = TroopsJob.CAPITAL_WAR;
			target.mFormType = FormType.CAPITAL_WAR;
			target.mTargetDesc = targetDesc;
		    target.capitalID = capitalID;
		    target.mItemID = itemID;
			return target;
		}

        public static TroopTarget CreateTroopTargetForCapitalRaid(Place place, FF.Common.Pos selfPos, string targetDesc, CapitalAttackParams attParam)
        {
            // Besides the shared map setup, keeps the capital attack params, which
            // CapitalAttParams exposes.
            TroopTarget target = CreateBasicTroopTarget(place, selfPos, targetDesc);
            target.mTroopsJob = TroopsJob.CAPITAL_RAID;
            target.mFormType = FormType.JOBS;
            target.mCapitalAttParams = attParam;
            return target;
        }

        public static TroopTarget CreateTroopTargetForCapitalStation(Place place, FF.Common.Pos selfPos, string targetDesc)
        {
            TroopTarget target = CreateBasicTroopTarget(place, selfPos, targetDesc);
            target.mTroopsJob = TroopsJob.CAPITAL_STATION;
            target.mFormType = FormType.JOBS;
            // Like city stations, also raises IsStation.
            target.mStation = true;
            return target;
        }

	    public static TroopTarget CreateTroopTargetForColiseum(string targetDesc){
			TroopTarget target = new TroopTarget();
			target.mTroopsJob = TroopsJob.COLISEUM;
			target.mFormType = FormType.ARENA;
			target.mTargetDesc = targetDesc;
			return target;
		}

        /// <summary>
        /// The mopUp value is stored for IsMopUp; normal and equip camps take it, while legion
        /// camps never set it.
        /// </summary>
        public static TroopTarget CreateTroopTargetForNormalCamp(MNpc.Domain.NpcTroopModel model, int itemID, bool mopUp){
			TroopTarget target = CreateBasicTroopTarget(model,itemID);
			target.mTroopsJob = TroopsJob.NORMAL_CAMP;
			target.mMopUp = mopUp;
			return target;
		}

        public static TroopTarget CreateTroopTargetForLegionCamp(MNpc.Domain.NpcTroopModel model, int itemID)
        {
			TroopTarget target = CreateBasicTroopTarget(model,itemID);
			target.mTroopsJob = TroopsJob.LEGION_CAMP;
			// Legion camps raise IsLegCamp instead of taking a mop-up flag.
			target.mLegCamp = true;
			return target;
		}

        public static TroopTarget CreateTroopTargetForEquipCamp(MNpc.Domain.NpcTroopModel model, int itemID, bool mopUp){
			TroopTarget target = CreateBasicTroopTarget(model,itemID);
			target.mTroopsJob = TroopsJob.EQUIP_CAMP;
			target.mMopUp = mopUp;
			return target;
		}

        public static TroopTarget CreateTroopTargetForEscort(){
			TroopTarget target = new TroopTarget();
			target.mFormType = FormType.ESCORT;
			target.mTroopsJob = TroopsJob.ESCORT;
			// The description is looked up with GetLan from the ESCORT_VIEW_TITLE key; escort sets
			// no place or item.
			target.mTargetDesc = "ESCORT_VIEW_TITLE".GetLan();
			return target;
		}

        public static TroopTarget CreateTroopTargetForEscortHelp(IList<int> qualitys)
        {
			TroopTarget target = new TroopTarget();
			target.mFormType = FormType.ESCORT_OTHERS;
			target.mTroopsJob = TroopsJob.ESCORT_OTHERS;
			target.mTargetDesc = "ESCORT_VIEW_TITLE".GetLan();
            // Stores the caller's list reference, not a copy; every other factory leaves
            // EscortHelpQualities null.
            target.escortHelpQualities = qualitys;
			return target;
		}

        /// <summary>
        /// Keeps both the car config's item ID and a separate long id, exposed as ID; this is the
        /// only factory that sets ID.
        /// </summary>
        public static TroopTarget CreateTroopTargetForEscortRob(MEscort.Domain.EscortCarModel model, long id)
        {
            TroopTarget target = new TroopTarget();
            target.mFormType = FormType.ESCORT_ROB;
            target.mTroopsJob = TroopsJob.ESCORT_ROB;
            target.mItemID = model.ItemID;
            target.mTargetDesc = model.Name;
            target.mID = id;
            return target;
        }
	
		public TroopsJob TroopsJob{
			get{ return mTroopsJob; }
		}
	
		public FormType FormType{
			get{ return mFormType; }
		}
		
		public bool IsMopUp{ get{ return mMopUp; } }
		
		public bool IsStation{ get{ return mStation; } }
		
		public bool IsLegCamp{ get{ return mLegCamp; } }

	    /// <summary>
	    /// Set only by CreateTroopTargetForCapitalRaid.
	    /// </summary>
	    public CapitalAttackParams CapitalAttParams
	    {
            get { return mCapitalAttParams; }
	    }

		public int ItemID{
			get{ return mItemID; }
		}
	
		public string Name{
			get{ return mName; }
		}
	
		public string TargetDesc{
			get{ return mTargetDesc; }
		}
	
		/// <summary>
		/// Set only by the two shared setup methods; every other factory leaves it at 0.
		/// </summary>
		public int Level{
			get{ return mLevel; }
		}

		public Place Place{
			get{ return mPlace; }
		}
	
		public FF.Common.Pos SelfPos{
			get{ return mSelfPos; }
		}

        public IList<int> EscortHelpQualities
        {
			get{ return escortHelpQualities; }
		}

        /// <summary>
        /// Set only by CreateTroopTargetForCapitalWar; 0 otherwise.
        /// </summary>
        public int CapitalID
        {
            get { return capitalID; }
        }

        public long ID
        {
            get { return mID; }
        }
	}
}
