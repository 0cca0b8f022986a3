/*
 * Serializable, Lua-exposed config model for a formation item; its formation type is stored as a
 * string and parsed into FormType on every read.
 */
using System;
using UnityEngine;

using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;

namespace Assets.Src.SG.M.MForm.Domain{
	[CustomLuaClass]
	[Serializable]
	public class FormModel : BasicItemModel{
		[SerializeField]
		private string formType;
	
	    public FormModel()
	    {
	    }
	
	    public FormType FormType
	    {
	        get { return formType.ToEnum<FormType>(); }
	    }
	
	    public override SGItemType ItemType
	    {
	        get { return SGItemType.FORM; }
	    }
	}
}
