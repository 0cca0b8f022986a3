/*
 * Summary of another player's troop, with the same counts, power and owner details as TroopThumb.
 * Its mutators are public, and a ReportLegionInfo takes the place of raw legion fields. Update
 * copies from a TroopsThumbDTO, while AddFormFighter appends fighters one by one.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Report.Domain.Legion;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MForm.Domain{
	public class OtherTroopThumb{
		private int mItemID;
		private int mLevel;
		private int mVip;
		private int mNumber;
    	private int mMaxNumber;
    	private int mDeadWeight;
    	private long mPower;
		private string mName;
		private int mHead;
		private ReportLegionInfo mLegionInfo;
		private IList<OtherFormFighter> mFormFighterList;

		public OtherTroopThumb(){
			mFormFighterList = new List<OtherFormFighter>();
			// One legion info instance is kept for the life of this object and passed each DTO's
			// legion in Update, so a reference taken from LegionInfo stays the one in use.
			mLegionInfo = new ReportLegionInfo(null);
		}

		public void Update(TroopsThumbDTO dto){
			mItemID = dto.itemID;
			mName = dto.name;
			mLevel = dto.level;
			mVip = dto.vip;
			// Counts change only when the DTO has form data; otherwise earlier values remain.
			if(dto.form.IsNotNull()){
				mNumber = dto.form.number;
				mMaxNumber = dto.form.maxNumber;
				mDeadWeight = dto.form.deadWeight;	
			}			
			mPower = dto.power;
			mHead = dto.head;
			mLegionInfo.Update(dto.legion);
		}

		public void AddFormFighter(OtherFormFighter fighter){
			// Appends only, and Update never clears the list, so reusing the object for a new DTO
			// keeps the old fighters.
			mFormFighterList.Add(fighter);
		}

		public int ItemID{
			get{ return mItemID; }
		}

		public int Number{
			get{ return mNumber; }
		}

		public int MaxNumber{
			get{ return mMaxNumber; }
		}

		public int DeadWeight{
			get{ return mDeadWeight; }
		}

		public long Power{
			get{ return mPower; }
		}

		public int Head{
			get{ return mHead; }
		}

		public string Name{
			get{ return mName; }
		}

		public int Level{
			get{ return mLevel; }
		}

        public ReportLegionInfo LegionInfo
        {
			get{ return mLegionInfo; }
		}

		public IList<OtherFormFighter> FormFighterList{ 
			get{ return mFormFighterList; }
		}
	}
}
