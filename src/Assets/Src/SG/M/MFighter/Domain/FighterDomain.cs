/*
 * Base types for fighter items. FighterModel holds serialized string fields and converts them to
 * enums on each read. BasicFighter wraps a model, exposes those values, and looks up power by item
 * ID. A blank quality falls back to WHITE, and the attack range and avatar have field defaults.
 * The attribute methods return 0 unless a subclass overrides them.
 */
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.Core.Framework.Domain;
using SLua;

namespace Assets.Src.SG.M.MFighter.Domain {
	public  abstract class BasicFighter<TModel> : BasicItem<TModel>, Fighter where TModel : FighterModel {
		public BasicFighter(TModel model) : base(model) {

		}
		public AttackRangeType AttackRangeType {
			get { return Model.AttackRangeType; }
		}
		public string AvatarName {
			get { return Model.AvatarName; }
		}
		public string ReadyImgName {
			get { return Model.ReadyImgName; }
		}
		public FighterCategory Category {
			get { return Model.Category; }
		}
		public FighterQuality Quality {
			get { return Model.Quality; }
		}
		public FighterType Type {
			get { return Model.Type; }
		}
		/// <summary>
		/// Each concrete fighter supplies its own count, which FormFighter.GetNumber uses as the
		/// upper limit for most form types.
		/// </summary>
		public abstract long Number { get; }

		public long SinglePower {
			// Power comes from the PowerStore instance, keyed by ItemID, rather than from the
			// model.
			get { return PowerStore.Ins.GetSinglePower(ItemID); }
		}
		public virtual int GetBaseAttr(AttrType type) {
			return 0;
		}

		public virtual int GetFinalAttr(AttrType type) {
			return 0;
		}

	}
	[CustomLuaClass]
	[global::System.Serializable]
	public abstract class FighterModel : BasicItemModel {
		[UnityEngine.SerializeField]
		private string fighterType;
		[UnityEngine.SerializeField]
		private string category;
		[UnityEngine.SerializeField]
		private string quality;
		[UnityEngine.SerializeField]
		private string readyImgName;
		[UnityEngine.SerializeField]
		private string attackRangeType = "HORIZONTAL";
		[UnityEngine.SerializeField]
		private string avatarName = "Battler_10001";
		protected FighterModel() : base() {

		}
		public virtual FighterType Type {
			// The string is parsed on every access; nothing is cached.
			get { return fighterType.ToEnum<FighterType>(); }
		}
		public virtual FighterCategory Category {
			get { return category.ToEnum<FighterCategory>(); }
		}
		public virtual FighterQuality Quality {
			// A blank or missing quality yields WHITE without parsing.
			get { return quality.IsStrNotBlank() ? quality.ToEnum<FighterQuality>() : FighterQuality.WHITE; }
		}
		public virtual string AvatarName {
			get { return avatarName ; }
		}
		public AttackRangeType AttackRangeType {
			get { return attackRangeType.ToEnum<AttackRangeType>(); }
		}
		public string ReadyImgName {
			get { return readyImgName; }
		}
	}
}
