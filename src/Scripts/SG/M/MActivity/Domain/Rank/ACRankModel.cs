/*
 * Serialized config for an activity rank: a description plus two enum values, the activity rank
 * type and the rank type. Each enum is stored as a string and converted by ToEnum on every read.
 * ItemType reports ACTIVITY_RANK.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Rank
{
	[Serializable]
	[CustomLuaClass]
    internal class ACRankModel:BasicItemModel
	{
		[SerializeField]
		private string desc;

		[SerializeField]
		private string activityRankType;

		[SerializeField]
		private string rankType;
		
		public ACRankModel()
		{

		}

		public string Desc
		{
			get
			{
				return desc;
			}
		}

		public ActivityRankType ActivityRankType
		{
			get
			{
				return activityRankType.ToEnum<ActivityRankType>();
			}
		}

		public SGRankType RankType
		{
			get
			{
				return rankType.ToEnum<SGRankType>();
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.ACTIVITY_RANK;
			}
		}
	}
}
