using System;
using LuaInterface;
using SLua;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Debug = UnityEngine.Debug;
using UnityEngine;
[UnityEngine.Scripting.Preserve]
public class Lua_Assets_Src_Core_Framework_Domain_CapacityStore : LuaObject {
	
	public Lua_Assets_Src_Core_Framework_Domain_CapacityStore() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddOrUpdateSupplier(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			Assets.Src.SG.Server.DTO.CapacityItemDTO a1;
			checkType(l,2,out a1);
			self.AddOrUpdateSupplier(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveSupplier(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.RemoveSupplier(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddSupplier(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			Assets.Src.Core.Framework.Domain.CapacitySupplierModel a1;
			checkType(l,2,out a1);
			self.AddSupplier(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSupplier(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			var ret=self.GetSupplier(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSupplierValue(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			Assets.Src.Core.Framework.Domain.CapacityType a2;
			checkEnum(l,3,out a2);
			var ret=self.GetSupplierValue(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetGoalSupplierIDs(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			System.Collections.Generic.IList<System.Int64> a2;
			checkType<System.Collections.Generic.IList<System.Int64>>(l,3,out a2);
			self.SetGoalSupplierIDs(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetGoalSupplierIDs(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			var ret=self.GetGoalSupplierIDs(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBaseCapacity(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			Assets.Src.Core.Framework.Domain.CapacityType a2;
			checkEnum(l,3,out a2);
			var ret=self.GetBaseCapacity(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFinalCapacity(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			if(count==3){
				Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
				System.Int64 a1;
				checkType(l,2,out a1);
				Assets.Src.Core.Framework.Domain.CapacityType a2;
				checkEnum(l,3,out a2);
				var ret=self.GetFinalCapacity(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(count==4){
				Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
				System.Int64 a1;
				checkType(l,2,out a1);
				Assets.Src.Core.Framework.Domain.CapacityType a2;
				checkEnum(l,3,out a2);
				System.Int32 a3;
				checkType(l,4,out a3);
				var ret=self.GetFinalCapacity(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerBaseCapacity(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			Assets.Src.Core.Framework.Domain.CapacityType a1;
			checkEnum(l,2,out a1);
			var ret=self.GetPlayerBaseCapacity(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerFinalCapacity(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			if(count==2){
				Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
				Assets.Src.Core.Framework.Domain.CapacityType a1;
				checkEnum(l,2,out a1);
				var ret=self.GetPlayerFinalCapacity(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(count==3){
				Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
				Assets.Src.Core.Framework.Domain.CapacityType a1;
				checkEnum(l,2,out a1);
				System.Int32 a2;
				checkType(l,3,out a2);
				var ret=self.GetPlayerFinalCapacity(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Ins(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Assets.Src.Core.Framework.Domain.CapacityStore.Ins);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OnSupplierChanged(IntPtr l) {
		try {
			Assets.Src.Core.Framework.Domain.CapacityStore self=(Assets.Src.Core.Framework.Domain.CapacityStore)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.OnSupplierChanged);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.Core.Framework.Domain.CapacityStore");
		addMember(l,AddOrUpdateSupplier);
		addMember(l,RemoveSupplier);
		addMember(l,AddSupplier);
		addMember(l,GetSupplier);
		addMember(l,GetSupplierValue);
		addMember(l,SetGoalSupplierIDs);
		addMember(l,GetGoalSupplierIDs);
		addMember(l,GetBaseCapacity);
		addMember(l,GetFinalCapacity);
		addMember(l,GetPlayerBaseCapacity);
		addMember(l,GetPlayerFinalCapacity);
		addMember(l,"Ins",get_Ins,null,false);
		addMember(l,"OnSupplierChanged",get_OnSupplierChanged,null,true);
		createTypeMetatable(l,null, typeof(Assets.Src.Core.Framework.Domain.CapacityStore));
	}
}
