/*
 * A Form holds fighters keyed by slot index. Its capacities, such as troop count and march speed,
 * come from a CapacityGoal whose supplier IDs are rebuilt whenever the fighter set or the outside
 * supplier list changes. FormFighter wraps a Fighter placed at a FormPoint and forwards most
 * properties to it. It keeps its own count, star and index, which can only be set through the
 * InnerFormFighter interface. Troop counts depend on the form type, and power is single power
 * times that count, summed over the fighters.
 */
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework.Domain;
using System;
using Assets.Src.SG.M.MFighter.Domain;

namespace Assets.Src.SG.M.MForm.Domain {
	public class Form : BasicItem<FormModel> {
		private CapacityGoal mGoal;
		/// <summary>
		/// Supplier IDs given from outside through the SupplierIDs setter; UpdateSupplierIDs merges
		/// them with the fighters' skill suppliers.
		/// </summary>
		private IList<long> mSupplierIDs;
		/// <summary>
		/// Skill supplier IDs of fighters removed from this form; these stay out of the merged list
		/// even when the outside list contains them.
		/// </summary>
		private IList<long> mFighterRemoveSuppIDs;
		private IDictionary<FormIndex, FormFighter> mFighterDic;
		public Form(FormModel model) : base(model) {
			mGoal = new CapacityGoal();
			mFighterDic = new Dictionary<FormIndex, FormFighter>();
			mFighterRemoveSuppIDs = new List<long>();
		}
		public override long ID {
			get { return Model.ItemID; }
		}
		public FormType FormType {
			get { return Model.FormType; }
		}

		public bool HasFighter(FormIndex index) {
			return mFighterDic.ContainsKey(index);
		}
		public FormFighter GetFighter(FormIndex index) {
			return mFighterDic.Get(index);
		}
		public void AddFighter(FormFighter fighter) {
			// Dictionary.Add throws if the slot is already occupied, so remove the existing
			// fighter before placing another there.
			mFighterDic.Add(fighter.Index, fighter);
			UpdateSupplierIDs();
		}
		public void RemoveFighter(FormFighter fighter) {
			// When the ID is already recorded, its entry is rewritten with the same value, so each
			// ID is listed only once.
			int index = mFighterRemoveSuppIDs.SearchIndex(i => i == fighter.SkillsSupplierID);
			if(index >= 0) {
				mFighterRemoveSuppIDs[index] = fighter.SkillsSupplierID;
			}else {
				mFighterRemoveSuppIDs.Add(fighter.SkillsSupplierID);
			}
			mFighterDic.Remove(fighter.Index);
			UpdateSupplierIDs();
		}
		public void RemoveFighter(FormIndex index) {
			// The indexer throws KeyNotFoundException when the slot is empty.
			RemoveFighter(mFighterDic[index]);
		}
		public void ClearFighters() {
			mFighterDic.Clear();
			// Clearing the removal list lets outside suppliers that were suppressed count again.
			mFighterRemoveSuppIDs.Clear();
			UpdateSupplierIDs();
		}
		public bool IsEmpty() {
			return mFighterDic.Values.Count == 0;
		}

		public int GetMaxTroopsNum() {
			return GetFinalCapacity(CapacityType.TROOPS_NUM);
		}

		public int GetTotalTroopsNum() {
			// Only opened slots count, and the general's slot is excluded. The sum is cast down to
			// int.
			return (int)mFighterDic.Values.Stream().Filter(i => i.Opened).Filter(i => i.Index != FormIndex.INDEX_GEN).Map(i => i.GetNumber(FormType)).Sum();
		}
		public long GetPower() {
			// Unlike the troop count, this includes every slot. For example, a fighter with
			// SinglePower 20 and a count of 50 adds 1000.
			return mFighterDic.Values.Stream().Map(i => i.SinglePower * i.GetNumber(FormType)).Sum();
		}
		/// <summary>
		/// The clone gets its own dictionary and CapacityGoal but shares the FormFighter objects,
		/// the model and both ID lists by reference.
		/// </summary>
		public Form Clone() {
			Form clone = new Form(Model);
			foreach(KeyValuePair<FormIndex, FormFighter> kv in mFighterDic) {
				clone.mFighterDic[kv.Key] = kv.Value;
			}
			clone.mSupplierIDs = mSupplierIDs;
			clone.mFighterRemoveSuppIDs = mFighterRemoveSuppIDs;
			clone.UpdateSupplierIDs();
			return clone;
		}
		#region AttrProvider Implementation
		public int MarchSpeed {
			get { return GetFinalCapacity(CapacityType.MARCH_SPEED); }
		}
		#endregion
		#region CapacityProvider Implementation

		public override int GetBaseCapacity(CapacityType type) {
			return mGoal.GetBaseCapacity(type);
		}

		public override int GetFinalCapacity(CapacityType type) {
			return mGoal.GetFinalCapacity(type);
		}
		public override int GetFinalCapacity(CapacityType type, int baseValue) {
			return mGoal.GetFinalCapacity(type, baseValue);
		}

		#endregion
		public override IList<long> SupplierIDs {
			get {
				// Returns the merged list held by the goal, not the value last assigned.
				return mGoal.SupplierIDs;
			}

			set {
				mSupplierIDs = value;
				UpdateSupplierIDs();
			}
		}
		public void UpdateSupplierIDs() {
			IList<long> ids = mFighterDic.Values.Stream().Map(i => i.SkillsSupplierID).ToList();
			// Fighters' IDs come first, then outside IDs that are not already present and were not
			// removed. For example, fighters [5, 0], outside [5, 7, 9] and removed [9] give [5, 0,
			// 7].
			mSupplierIDs.Stream().Filter(i => ids.IndexOf(i) < 0 && mFighterRemoveSuppIDs.IndexOf(i) < 0).ForEach(i => ids.Add(i));
			mGoal.SupplierIDs = ids;
		}
	}
	public class FormFighter : Fighter, InnerFormFighter {
		private long mNumber;
		private Fighter mFighter;
		private FormPoint mPoint;
		private CapacityGoal mCapacityGoal;
		private FormIndex mIndex;
		private int mStar;
		public FormFighter(Fighter fighter, FormPoint point) {
			mFighter = fighter;
			mPoint = point;
			mIndex = point.Index;
			mCapacityGoal = new CapacityGoal();
			// The fighter's list is copied, so adding the point's ID here leaves the fighter's own
			// list unchanged.
			mCapacityGoal.SupplierIDs = new List<long>(fighter.SupplierIDs);
			mCapacityGoal.SupplierIDs.Add(point.ID);
		}
		public InnerFormFighter Inner {
			get { return this; }
		}
		public FormIndex Index {
			get { return mIndex; }
		}
		public bool Opened {
			get { return mPoint.Opened; }
		}

		public FighterType Type {
			get { return mFighter.Type; }
		}
		public FighterCategory Category {
			get { return mFighter.Category; }
		}
		public FighterQuality Quality {
			get { return mFighter.Quality; }
		}
		public long Number {
			get { return mNumber; }
		}
		public int Star {
			get { return mStar; }
		}
		public int ShowStar {
			// Stars cycle through 1 to 5 within each quality band. Star 7 gives (6 % 5) + 1 = 2,
			// and StarQuality gives 6 / 5 + 2 = 3. Before UpdateStar, a star of 0 gives ShowStar 0
			// and StarQuality 2.
			get { return (mStar-1) % 5 + 1; }
		}
		public Quality StarQuality {
			get { return (Quality)((mStar -1)/ 5 + 2); }
		}


		public long ID {
			get {
				return mFighter.ID;
			}
		}

		public bool Single {
			get {
				return mFighter.Single;
			}
		}

		public int ItemID {
			get {
				return mFighter.ItemID;
			}
		}

		public string Alias {
			get {
				return mFighter.Alias;
			}
		}

		public string Name {
			get {
				return mFighter.Name;
			}
		}

		public SGItemType ItemType {
			get {
				return mFighter.ItemType;
			}
		}
		public IList<long> SupplierIDs {
			get { return mCapacityGoal.SupplierIDs; }
			set { mCapacityGoal.SupplierIDs = value; }
		}

		public string AvatarName {
			get { return mFighter.AvatarName; }
		}

		public MBarracks.Domain.AttackRangeType AttackRangeType {
			get { return mFighter.AttackRangeType; }
		}

		public string ReadyImgName {
			get { return mFighter.ReadyImgName; }
		}
		public long SkillsSupplierID {
			get {
				// Only a General has a skills supplier; every other fighter yields 0, and that 0
				// still enters the form's supplier list.
				if(mFighter is MGeneral.Domain.General) {
					MGeneral.Domain.General general = (MGeneral.Domain.General)mFighter;
					return general.SkillsSupplierID;
				}
				return 0;
			}
		}

		public long SinglePower {
			get { return mFighter.SinglePower; }
		}

		public long GetNumber(FormType type) {
			// NPC and unlisted types yield 0, TEMPLATE and ARENA use the set count as is, and
			// every other listed type is capped at what the fighter has. For example, a set count
			// of 500 with 300 owned gives 300.
			switch (type) {
				case FormType.NPC:
					return 0L;
				case FormType.JOBS:
					return Math.Min(Number, mFighter.Number);
				case FormType.MAIN_CITY:
					return Math.Min(Number, mFighter.Number);
				case FormType.TEMPLATE:
					return Number;
				case FormType.ARENA:
					return Number;
				case FormType.BATTLE:
					return Math.Min(Number, mFighter.Number);
				case FormType.ESCORT:
					return Math.Min(Number, mFighter.Number);
				case FormType.ESCORT_OTHERS:
					return Math.Min(Number, mFighter.Number);
				case FormType.ESCORT_ROB:
					return Math.Min(Number, mFighter.Number);
				case FormType.CAPITAL_WAR:
					return Math.Min(Number, mFighter.Number);
				default:
					return 0;

            }
        }
		public long GetDemandValue(SGDemandType demandType) {
			return mFighter.GetDemandValue(demandType);
		}
		public int GetValue(CapacityType type) {
			return mFighter.GetValue(type);
		}
		#region CapacityProvider Implementation

		public int GetBaseCapacity(CapacityType type) {
			return mFighter.GetBaseCapacity(type);
		}

		public int GetFinalCapacity(CapacityType type) {
			// The cast requires the wrapped fighter to also be an Item.
			return ((Item)mFighter).GetFinalCapacity(type);
		}

		public int GetFinalCapacity(CapacityType type, int baseValue) {
			return ((Item)mFighter).GetFinalCapacity(type, baseValue);
		}

		#endregion

		/// <summary>
		/// These setters are reachable only through Inner. Form keys its dictionary by Index when
		/// the fighter is added but removes by the current Index, so changing the index while the
		/// fighter sits in a Form makes the two disagree.
		/// </summary>
		void InnerFormFighter.UpdateNum(int num) {
			mNumber = num;
		}
		void InnerFormFighter.UpdateStar(int star) {
			mStar = star;
		}
		void InnerFormFighter.UpdateIndex(FormIndex index) {
			mIndex = index;
		}

		/// <summary>
		/// Form fighters report no attributes of their own; both methods return 0.
		/// </summary>
		public int GetBaseAttr(MCommon.Base.Domain.AttrType type) {
			return 0;
		}

		public int GetFinalAttr(MCommon.Base.Domain.AttrType type) {
			return 0;
		}
	}
}
