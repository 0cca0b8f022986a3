/*
 * Exposes the Player domain type to Lua through SLua. reg builds the type table, binds four
 * methods and fourteen properties, and attaches the constructor and the BasicItem<PlayerModel>
 * parent type. Each instance function takes the receiver from the Lua stack with checkSelf and
 * reads any arguments starting at slot 2. It then calls the C# member, pushes true followed by any
 * result, and returns how many values it pushed. Exceptions are caught and handed to error, so a
 * C# exception never crosses into Lua directly. Only LegPosition can be written from Lua; every
 * other property is bound with a null setter.
 */
using System;
using SLua;
public class Lua_Assets_Src_SG_M_MPlayer_Domain_Player : LuaObject {
	/// <summary>
	/// The addMember calls fill the table opened by getTypeTable, so they must stay between that
	/// call and createTypeMetatable.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MPlayer.Domain.Player");
		addMember(l,Update);
		addMember(l,HasHeadPendant);
		addMember(l,CheckMySelf);
		addMember(l,GetDemandValue);
		// Each entry passes a getter, a null setter that leaves the property read-only, and true
		// to mark an instance member; LegPosition below is the only entry given a setter.
		addMember(l,"LeaderShip",get_LeaderShip,null,true);
		addMember(l,"ID",get_ID,null,true);
		addMember(l,"Name",get_Name,null,true);
		addMember(l,"LegPosition",get_LegPosition,set_LegPosition,true);
		addMember(l,"Level",get_Level,null,true);
		addMember(l,"PlayerID",get_PlayerID,null,true);
		addMember(l,"Exp",get_Exp,null,true);
		addMember(l,"MaxExp",get_MaxExp,null,true);
		addMember(l,"Gender",get_Gender,null,true);
		addMember(l,"RenameTimes",get_RenameTimes,null,true);
		addMember(l,"CanRename",get_CanRename,null,true);
		addMember(l,"Head",get_Head,null,true);
		addMember(l,"HeadPendant",get_HeadPendant,null,true);
		addMember(l,"CreateTime",get_CreateTime,null,true);
		// Passing BasicItem<PlayerModel> as the parent type links this binding to the base class's
		// registration, so members declared only on the base are not bound here.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MPlayer.Domain.Player),typeof(Assets.Src.Core.Framework.Domain.BasicItem<Assets.Src.SG.M.MPlayer.Domain.PlayerModel>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Reads the three constructor arguments from slots 2 to 4 and leaves slot 1 unread; a
		// mismatched argument makes checkType fail before the new call, and control drops into the
		// catch.
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player o;
			Assets.Src.SG.M.MPlayer.Domain.PlayerModel a1;
			checkType<Assets.Src.SG.M.MPlayer.Domain.PlayerModel>(l,2,out a1);
			Assets.Src.SG.Server.DTO.PlayerDTO a2;
			checkType<Assets.Src.SG.Server.DTO.PlayerDTO>(l,3,out a2);
			Assets.Src.SG.M.MPlayer.Domain.LeaderShip.PlayerLeaderShipModel a3;
			checkType<Assets.Src.SG.M.MPlayer.Domain.LeaderShip.PlayerLeaderShipModel>(l,4,out a3);
			o=new Assets.Src.SG.M.MPlayer.Domain.Player(a1,a2,a3);
			// Success flag first, then the new object, which is why 2 is returned.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Update(IntPtr l) {
		try {
			// argc is the total number of values on the stack, the receiver included, and
			// matchType uses it to check the arguments from slot 2 on.
			int argc = LuaDLL.lua_gettop(l);
			// Overloads are tried in this fixed order and the first type that matches the argument
			// in slot 2 wins. Reordering the branches changes which Update runs if an argument
			// could satisfy more than one test.
			if(matchType(l,argc,2,typeof(Assets.Src.SG.Server.DTO.PlayerUpgradeDTO))){
				Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
				Assets.Src.SG.Server.DTO.PlayerUpgradeDTO a1;
				checkType(l,2,out a1);
				self.Update(a1);
				// The called Update returns nothing, so only the success flag is pushed and 1 is
				// returned; every branch below follows the same shape.
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(Assets.Src.SG.Server.DTO.PlayerRenameDTO))){
				Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
				Assets.Src.SG.Server.DTO.PlayerRenameDTO a1;
				checkType(l,2,out a1);
				self.Update(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(Assets.Src.SG.Server.DTO.PlayerExpAlterDTO))){
				Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
				Assets.Src.SG.Server.DTO.PlayerExpAlterDTO a1;
				checkType(l,2,out a1);
				self.Update(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(Assets.Src.SG.Server.DTO.PlayerDTO))){
				Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
				Assets.Src.SG.Server.DTO.PlayerDTO a1;
				checkType(l,2,out a1);
				self.Update(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(Assets.Src.SG.Server.DTO.LeaderShipDTO))){
				Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
				Assets.Src.SG.Server.DTO.LeaderShipDTO a1;
				checkType(l,2,out a1);
				self.Update(a1);
				pushValue(l,true);
				return 1;
			}
			// Reached when slot 2 matches none of the five DTO types. It returns false plus a
			// message instead of throwing, giving Lua the same two-value shape as a failed call.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasHeadPendant(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			// The bool result is pushed after the success flag, so Lua sees two return values.
			System.Boolean v=self.HasHeadPendant();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckMySelf(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			System.Int64 a1;
			// The id to compare is read as a 64-bit integer from slot 2; a Lua value that cannot
			// be read as Int64 fails here, before CheckMySelf runs.
			checkType(l,2,out a1);
			System.Boolean v=self.CheckMySelf(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDemandValue(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			Assets.Src.SG.Server.Enum.SGDemandType a1;
			// The enum argument is read with checkEnum, so Lua passes it as its numeric value; the
			// Int64 result is pushed after the flag.
			checkEnum(l,2,out a1);
			System.Int64 v=self.GetDemandValue(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LeaderShip(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.LeaderShip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ID(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Name(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LegPosition(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			// Enums go to Lua as their int value through pushEnum, matching what set_LegPosition
			// reads back with checkEnum.
			pushEnum(l,(int)self.LegPosition);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LegPosition(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			Assets.Src.SG.Server.Enum.LegionPosition v;
			// The new value is the argument in slot 2, converted from its numeric Lua form into
			// LegionPosition before the property is assigned.
			checkEnum(l,2,out v);
			self.LegPosition=v;
			pushValue(l,true);
			// A setter pushes only the success flag, so 1 is returned, unlike the getters' 2.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Level(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Level);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PlayerID(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.PlayerID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Exp(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Exp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MaxExp(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Gender(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			// Gender is handed to Lua as an int, the same way as LegPosition, so scripts compare
			// it against numbers.
			pushEnum(l,(int)self.Gender);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RenameTimes(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.RenameTimes);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CanRename(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanRename);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Head(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Head);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HeadPendant(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.HeadPendant);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CreateTime(IntPtr l) {
		try {
			Assets.Src.SG.M.MPlayer.Domain.Player self=(Assets.Src.SG.M.MPlayer.Domain.Player)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CreateTime);
			return 2;
		}
		catch(Exception e) {
			// Any exception from the receiver check or from the property getter lands here and
			// goes back to Lua through error instead of propagating.
			return error(l,e);
		}
	}
}
