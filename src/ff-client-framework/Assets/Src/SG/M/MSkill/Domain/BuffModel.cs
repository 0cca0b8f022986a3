/*
 * Item model for buffs, registered by SkillModule under "BuffModel". It reports its item type as
 * BUFF and converts its serialized type string to BuffType on every read.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MSkill.Domain
{
	[Serializable()]
	[CustomLuaClass]
	public class BuffModel : BasicItemModel
	{
		[SerializeField]
		string buffType;
		
		public BuffModel ()
		{
		}
		
		public override Assets.Src.SG.Server.Enum.SGItemType ItemType {
			get {
				return SGItemType.BUFF;
			}
		}
		
		public BuffType BuffType {
			get {
				return buffType.ToEnum<BuffType>();
			}
		}
	}
}
