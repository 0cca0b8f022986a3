/*
 * Runtime state of one legion technology. Level and Exp are set from outside, while ID, unlock
 * level, description and type come from its model; MaxExp is recomputed from the current Level on
 * each read.
 */
using Assets.Src.Core.Framework.Domain;
using UnityEngine;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegionTech.Domain
{
	internal class LegionTech : BasicItem<LegionTechModel>
	{
		public LegionTech(LegionTechModel model) : base(model)
		{
		}
		public override long ID
		{
			get
			{
				return base.Model.ItemID;
			}
		}
		public int Level
		{
			get;
			set;
		}
		public long Exp
		{
			get;
			set;
		}
		public long MaxExp
		{
			get
			{
				return base.Model.GetMaxExp(this.Level);
			}
		}
		public int UnlockLevel
		{
			get
			{
				return base.Model.UnlockLevel;
			}
		}
		public string DetailDesc
		{
			get
			{
				return base.Model.DetailDesc;
			}
		}
		public TechType TechType
		{
			get
			{
				return base.Model.TechType;
			}
		}
	}
}
