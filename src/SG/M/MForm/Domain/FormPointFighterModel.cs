/*
 * Serializable, Lua-exposed config entry naming which fighter, by alias, stands at a formation
 * slot and in what number. Unlike the item models, it stores the slot directly as a FormIndex.
 */
using System;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MForm.Domain{
	[CustomLuaClass]
	[Serializable]
	public class FormPointFighterModel{
		[SerializeField]
		private FormIndex index;

		[SerializeField]
		private string alias;

		[SerializeField]
		private int number;

	    public FormPointFighterModel()
	    {
	    }

	    public FormIndex Index
	    {
	        get { return index; }
	    }

	    public string FighterAlias
	    {
	        get { return alias; }
	    }

	    public int Number
	    {
	        get { return number; }
	    }
	}
}
