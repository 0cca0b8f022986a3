/*
 * Serializable office configuration whose officeType is stored as text and turned into OfficeType
 * through ToEnum on every read. nextOfficeAlias names the office that follows this one, and
 * HasNextOffice reports whether that alias is present.
 */
using System;
using UnityEngine;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain.Office
{
	[Serializable]
	internal class OfficeModel : BasicItemModel
	{
		[SerializeField]
		private string officeType;

		[SerializeField]
		private string awardDesc;

		[SerializeField]
		private string nextOfficeAlias;

		[SerializeField]
		private int officeLevel;

		public string AwardDesc
		{
			get
			{
				return this.awardDesc;
			}
		}

		public int OfficeLevel
		{
			get
			{
				return this.officeLevel;
			}
		}

		public OfficeType OfficeType
		{
			get
			{
				return this.officeType.ToEnum<OfficeType>();
			}
		}

		public string NextOfficeAlias
		{
			get
			{
				return this.nextOfficeAlias;
			}
		}

		public bool HasNextOffice()
		{
			// Returns false whenever IsStrNotBlank rejects the alias, so NextOfficeAlias should be
			// used only after this returns true.
			return CommonExtensions.IsStrNotBlank(this.nextOfficeAlias);
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.OFFICE;
			}
		}
	}
}
