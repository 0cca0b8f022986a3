/*
 * Serialized config for a limited-time activity: a list of parameter strings, a description, and
 * the ID of the switch tied to it, all returned as stored. ItemType reports LIMIT_TIME_ACTIVITY.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.LimitTime
{
	[Serializable]
	[CustomLuaClass]
    internal class LimitTimeActivityModel: BasicItemModel
	{

		[SerializeField]
		private List<string> paramsList;

		[SerializeField]
		private string desc;

		[SerializeField]
		private int switchID;
		
		public LimitTimeActivityModel()
		{

		}

		/// <summary>
		/// Returns the serialized List itself, so changes a caller makes to it alter the model.
		/// </summary>
		public List<string> ParamsList
		{
			get
			{
				return paramsList;
			}
		}

		public string Desc
		{
			get
			{
				return desc;
			}
		}

		public int SwitchID
		{
			get
			{
				return switchID;
			}
		}
		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.LIMIT_TIME_ACTIVITY;
			}
		}
	}
}
