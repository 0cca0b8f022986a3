/*
 * Serialized config for a notice: a priority, and a detail text that can instead be produced by a
 * Lua snippet. DetailDesc runs detailDescFx through LuaUtils when it is not blank, and otherwise
 * returns the plain detailDesc.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Common;
using Assets.Src.Core.External;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;
using FF.Common.Stream;


namespace Assets.Src.SG.M.MActivity.Domain.Notice
{
	[Serializable]
	[CustomLuaClass]
    internal class NoticeModel : BasicItemModel
	{
		[SerializeField]
		private int priority;
		
		[SerializeField]
		private string detailDesc;

		[SerializeField]
		private string detailDescFx;

		public NoticeModel()
		{

		}

		public string DetailDesc
		{
			get
			{
				if(detailDescFx.IsStrNotBlank())
				{
					return GetLuaString(detailDescFx);
				}
				return detailDesc;
			}
		}

		/// <summary>
		/// Runs the snippet again on every DetailDesc read; the result is not cached. It passes
		/// SuperSDK.INS.PFMarking in the argument dictionary under the key pfMark.
		/// </summary>
		private String GetLuaString(String fx)
		{
			String code = fx;
			var dic = new global::System.Collections.Generic.Dictionary<String, object>();
			dic.Add("pfMark",SuperSDK.INS.PFMarking);
			var res = LuaUtils.RunFx<String>(code, dic, true);
			return res;
		}

		public int Priority
		{
			get
			{
				return priority;
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.NOTICE;
			}
		}
	}
}
