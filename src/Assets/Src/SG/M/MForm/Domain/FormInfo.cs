/*
 * Read-only snapshot of a formation: its item ID, the fighters placed in it, and two troop caps,
 * all passed in through the constructor.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MForm.Domain{
	public class FormInfo{
		private int mItemID;
		private IList<FormFighterInfo> mFighterInfos;
		private int mMaxTroopNum;
		private int mTotalMaxTroopNum;

	    public FormInfo(int itemID, IList<FormFighterInfo> fighterInfos, int maxTroopNum, int totalMaxTroopNum)
	    {
	        mItemID = itemID;
	        // Keeps the caller's list reference rather than a copy, so later changes to that list
	        // show through FighterInfos and HasFormFighter.
	        mFighterInfos = fighterInfos;
	        mMaxTroopNum = maxTroopNum;
            mTotalMaxTroopNum = totalMaxTroopNum;
	    }

        public int ItemID{
            get{ return mItemID; }
        }


		public int MaxTroopNum{
			get{ return mMaxTroopNum; }
		}

	    public int TotalMaxTroopNum{
            get { return mTotalMaxTroopNum; }
        }

		public IList<FormFighterInfo> FighterInfos{
			get{ return mFighterInfos; }
		}

	    public bool HasFormFighter()
	    {
	        // Needs a non-null list from the constructor; an empty list gives false.
	        return mFighterInfos.Count > 0;
	    }
	}
}
