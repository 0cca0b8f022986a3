/*
 * Exposes two C# model types, an NPC troop model and a goods model, to Lua through SLua. Each
 * wrapper class has static callbacks that Lua invokes with a raw state pointer, plus a reg method
 * that binds those callbacks to member names in a type table. A Lua read such as troop.Level runs
 * reg's registered getter. The getter pulls the C# object out of the Lua self argument, pushes a
 * success flag and the value, and returns how many values it pushed. Both model types register
 * BasicItemModel as their parent type, so the Lua metatables are built as subtypes of that base.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Binding for NpcTroopModel; it is stateless, and every member except the empty constructor is
/// static, so the callbacks need no wrapper instance.
/// </summary>
public class Lua_Assets_Src_SG_M_MNpc_Domain_NpcTroopModel : LuaObject {
    public Lua_Assets_Src_SG_M_MNpc_Domain_NpcTroopModel() {
    }
    
    /// <summary>
    /// The attribute marks the method as a native callback target, which ahead-of-time compiled
    /// runtimes need before a managed static method can be handed to Lua as a C function pointer.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel o;
            o = new Assets.Src.SG.M.MNpc.Domain.NpcTroopModel();
            // The leading true is the success flag that SLua callbacks push before their real
            // results, so a Lua caller receives (true, object).
            pushValue(l, true);
            pushValue(l, o);
            // The return value counts the values pushed onto the Lua stack: the flag plus the new
            // object makes 2.
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Level(IntPtr l) {
        try {
            // checkSelf resolves the Lua self argument to the wrapped C# object; the cast throws
            // if that object is not an NpcTroopModel, and the catch below then reports the
            // failure.
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            // Reads the property at call time, so Lua always sees the current C# value rather than
            // a snapshot taken when the object was pushed.
            pushValue(l, self.Level);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Power(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Power);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Desc(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Desc);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Fighters(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            // Fighters goes through the same generic pushValue as the scalar properties; this
            // binding does no conversion of its own.
            pushValue(l, self.Fighters);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Head(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Head);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ItemType(IntPtr l) {
        try {
            Assets.Src.SG.M.MNpc.Domain.NpcTroopModel self = ((Assets.Src.SG.M.MNpc.Domain.NpcTroopModel)(checkSelf(l)));
            pushValue(l, true);
            // Enums are cast to int before pushing, so Lua receives a plain number and must
            // compare ItemType against numeric values rather than names.
            pushEnum(l, ((int)(self.ItemType)));
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    /// <summary>
    /// The order matters: getTypeTable opens the table for this type name, the addMember calls fill
    /// it, and createTypeMetatable finishes the type last, so a member added after that call would
    /// not be part of the finished type.
    /// </summary>
    public static void reg(IntPtr l) {
        getTypeTable(l, "Assets.Src.SG.M.MNpc.Domain.NpcTroopModel");
        // The setter slot is null, so Level is read-only from Lua; the final true registers it as
        // an instance member, read through an object rather than the type table.
        addMember(l, "Level", get_Level, null, true);
        addMember(l, "Power", get_Power, null, true);
        addMember(l, "Desc", get_Desc, null, true);
        addMember(l, "Fighters", get_Fighters, null, true);
        addMember(l, "Head", get_Head, null, true);
        addMember(l, "ItemType", get_ItemType, null, true);
        // constructor is registered as the creation function, and BasicItemModel is given as the
        // parent type, so the metatable for this type is built as a subtype of the BasicItemModel
        // binding.
        createTypeMetatable(l, constructor, typeof(Assets.Src.SG.M.MNpc.Domain.NpcTroopModel), typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
    }
}

/// <summary>
/// Binding for GoodsModel; it follows the same pattern as the troop binding, exposing only getters
/// plus a parameterless constructor.
/// </summary>
public class Lua_Assets_Src_SG_M_MPackages_Domain_GoodsModel : LuaObject {
    public Lua_Assets_Src_SG_M_MPackages_Domain_GoodsModel() {
    }
    
    /// <summary>
    /// As with the troop model, Lua arguments are ignored, so a Lua-created GoodsModel starts with
    /// whatever defaults its parameterless constructor sets.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel o;
            o = new Assets.Src.SG.M.MPackages.Domain.GoodsModel();
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ItemType(IntPtr l) {
        try {
            // If self is not a GoodsModel, the cast throws and the catch turns that into an error
            // result instead of pushing the flag.
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            // ItemType is pushed as its integer value, the same encoding the troop binding uses
            // for its own ItemType.
            pushEnum(l, ((int)(self.ItemType)));
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ProduceTime(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.ProduceTime);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_MaxOutput(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.MaxOutput);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Height(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Height);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_EquipChipConversion(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.EquipChipConversion);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_SpaceType(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            // SpaceType is another enum, so Lua sees it as a number produced by the int cast.
            pushEnum(l, ((int)(self.SpaceType)));
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_GoodsType(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            // GoodsType is likewise exposed only as its integer value.
            pushEnum(l, ((int)(self.GoodsType)));
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Quality(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            // Quality reaches Lua as an integer; any ordering between qualities in Lua scripts is
            // just the ordering of those numbers.
            pushEnum(l, ((int)(self.Quality)));
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Usable(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            // Usable uses pushValue rather than pushEnum, so the property is pushed as whatever
            // plain value its type maps to, without any int cast.
            pushValue(l, self.Usable);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Showed(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Showed);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ComposeAlias(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.ComposeAlias);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ComposeNeedNum(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.ComposeNeedNum);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ExtraDesc(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.ExtraDesc);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_DetailDesc(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.DetailDesc);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_UsedDesc(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.UsedDesc);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_ExtraNum(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.ExtraNum);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Producible(IntPtr l) {
        try {
            Assets.Src.SG.M.MPackages.Domain.GoodsModel self = ((Assets.Src.SG.M.MPackages.Domain.GoodsModel)(checkSelf(l)));
            pushValue(l, true);
            pushValue(l, self.Producible);
            return 2;
        }
        catch (Exception e) {
            return error(l, e);
        }
    }
    
    /// <summary>
    /// Builds the GoodsModel type table in the same open, fill, finish order as the troop binding;
    /// each addMember line pairs a Lua member name with its getter.
    /// </summary>
    public static void reg(IntPtr l) {
        getTypeTable(l, "Assets.Src.SG.M.MPackages.Domain.GoodsModel");
        // Every member in this table has a null setter, so Lua scripts can read goods data but
        // cannot assign to any of these seventeen properties through this binding.
        addMember(l, "ItemType", get_ItemType, null, true);
        addMember(l, "ProduceTime", get_ProduceTime, null, true);
        addMember(l, "MaxOutput", get_MaxOutput, null, true);
        addMember(l, "Height", get_Height, null, true);
        addMember(l, "EquipChipConversion", get_EquipChipConversion, null, true);
        addMember(l, "SpaceType", get_SpaceType, null, true);
        addMember(l, "GoodsType", get_GoodsType, null, true);
        addMember(l, "Quality", get_Quality, null, true);
        addMember(l, "Usable", get_Usable, null, true);
        addMember(l, "Showed", get_Showed, null, true);
        addMember(l, "ComposeAlias", get_ComposeAlias, null, true);
        addMember(l, "ComposeNeedNum", get_ComposeNeedNum, null, true);
        addMember(l, "ExtraDesc", get_ExtraDesc, null, true);
        addMember(l, "DetailDesc", get_DetailDesc, null, true);
        addMember(l, "UsedDesc", get_UsedDesc, null, true);
        addMember(l, "ExtraNum", get_ExtraNum, null, true);
        addMember(l, "Producible", get_Producible, null, true);
        // Finishes the GoodsModel type with BasicItemModel as its parent type, so both exported
        // models are built as subtypes of the same base binding.
        createTypeMetatable(l, constructor, typeof(Assets.Src.SG.M.MPackages.Domain.GoodsModel), typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
    }
}
