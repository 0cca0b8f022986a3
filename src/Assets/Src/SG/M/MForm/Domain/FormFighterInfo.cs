/*
 * Immutable record of one fighter slot in a formation: an item ID, a count and a FormIndex slot,
 * all set once in the constructor and exposed read-only.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MForm.Domain{
	public class FormFighterInfo{
		private int mItemID;
		private int mNumber;
		private FormIndex mIndex;

	    public FormFighterInfo(int itemID, int number, FormIndex index)
	    {
	        mItemID = itemID;
	        mNumber = number;
            mIndex = index;
	    }

        public int ItemID{
            get{ return mItemID; }
        }

		public int Number{
			get{ return mNumber; }
		}

	    public FormIndex Index
	    {
	        get { return mIndex; }
	    }

        public int IndexValue
        {
            // Casts the slot enum to its underlying integer, the same form
            // FormPointModel.IndexValue returns for a point's slot.
            get { return (int)mIndex; }
        }
	}
}
