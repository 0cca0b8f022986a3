/*
 * Holds a summary of one of the player's troops: owner name, level, head, power, legion, troop
 * counts and the fighters in its formation. Writes go only through the InnerTroopThumb interface,
 * which is implemented explicitly, so code holding a TroopThumb sees read-only properties and must
 * go through Inner to call Update or AddFormFighter. Update copies scalar fields from a
 * TroopsThumbDTO, while fighters are appended one at a time, and both HasGeneral and GetGeneral
 * search that fighter list.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MForm.Domain{
	public class TroopThumb:InnerTroopThumb{
		private int mItemID;
		private int mLevel;
		private int mVip;
		private int mNumber;
    	private int mMaxNumber;
    	private int mDeadWeight;
    	private long mPower;
		private string mName;
		private int mHead;
		private long mLegionID;
		private string mLegionName;
		private IList<FormFighter> mFormFighterList;
		
		public TroopThumb(){
			// Starts with an empty list so HasGeneral and GetGeneral work before any fighter is
			// added.
			mFormFighterList = new List<FormFighter>();
		}

	    public InnerTroopThumb Inner
	    {
	        get { return this; }
	    }

	    void InnerTroopThumb.Update(TroopsThumbDTO dto)
	    {
	        mItemID = dto.itemID;
	        mName = dto.name;
	        mLevel = dto.level;
	        mVip = dto.vip;
	        // Troop counts are copied only when the DTO carries form data; otherwise the previous
	        // values stay.
	        if (dto.form.IsNotNull())
	        {
	            mNumber = dto.form.number;
	            mMaxNumber = dto.form.maxNumber;
	            mDeadWeight = dto.form.deadWeight;
	        }
	        mPower = dto.power;
	        mHead = dto.head;
	        mLegionID = dto.legion.id;
	        mLegionName = dto.legion.name;
	    }

	    void InnerTroopThumb.AddFormFighter(FormFighter fighter)
	    {
            // Appends without a duplicate check, and Update never clears this list.
            mFormFighterList.Add(fighter);
	    }

        public int ItemID
        {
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
		
		public long LegionID{
			get{ return mLegionID; }
		}
		
		public string LegionName{
			get{ return mLegionName; }
		}
		
		public bool HasGeneral{
			// True when at least one fighter sits at slot INDEX_GEN; an empty list gives false.
			get{ return !mFormFighterList.Stream().MatchNone(i => i.Index == FormIndex.INDEX_GEN); }
		}

		public IList<FormFighter> FormFighterList{ 
			get{ return mFormFighterList; }
		}

        public FormFighter GetGeneral()
        {
			// Searches by fighter Type PL_GENERAL rather than by slot as HasGeneral does,
			// returning the first match in insertion order, or null when there is none.
			FF.Common.Optional<FormFighter> general = mFormFighterList.Stream().Filter(i => i.Type == FighterType.PL_GENERAL).GetFirst();
			return general.HasValue ? general.Value : null;
		}
	}
}
