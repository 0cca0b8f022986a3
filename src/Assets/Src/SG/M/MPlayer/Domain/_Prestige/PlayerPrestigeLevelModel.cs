/*
 * Serializable prestige-level configuration that stores its award type, action and resource type
 * as strings and converts each one to its enum through ToEnum on every property read.
 * ShowCostConfirm passes a serialized flag straight through.
 */
using System;
using UnityEngine;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MPlayer.Domain.Prestige
{
	[Serializable]
	internal class PlayerPrestigeLevelModel : BasicItemModel
	{
		[SerializeField]
		private string type;

		[SerializeField]
		private string action;

		[SerializeField]
		private string resType;

		[SerializeField]
		private bool showCostConfirm;

		public LocalAction Action
		{
			get
			{
				return this.action.ToEnum<LocalAction>();
			}
		}

		public AwardExploitType Type
		{
			get
			{
				return this.type.ToEnum<AwardExploitType>();
			}
		}

		public ResourcesType ResType
		{
			get
			{
				return this.resType.ToEnum<ResourcesType>();
			}
		}

		/// <summary>
		/// Fixed to PRESTIGE_LEVEL whatever the serialized data holds.
		/// </summary>
		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.PRESTIGE_LEVEL;
			}
		}

		public bool ShowCostConfirm
		{
			get
			{
				return this.showCostConfirm;
			}
		}
	}
}
