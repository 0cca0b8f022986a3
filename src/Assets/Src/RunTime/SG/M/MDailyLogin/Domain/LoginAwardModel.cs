/*
 * Serializable item model for a login award: a stored index and award-type string, with the item
 * type always reported as LOGIN_AWARD.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MDailyLogin.Domain
{
	[global::System.Serializable]
	class LoginAwardModel : BasicItemModel
	{
		[SerializeField]
		int index;
		[SerializeField]
		string awardType;

		public override SGItemType ItemType
		{
			get { return SGItemType.LOGIN_AWARD; }
		}

		/// <summary>
		/// Parses the stored string into the enum on every read rather than caching it.
		/// </summary>
		public LoginAwardType AwardType
		{
			get { return awardType.ToEnum<LoginAwardType>(); }
		}
		public int Index
		{
			get { return index; }
		}
	}
}
