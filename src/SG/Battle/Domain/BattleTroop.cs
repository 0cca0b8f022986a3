/*
 * Troop data with two faces. The public properties are read-only, while the explicit
 * InnerBattleTroop implementation adds setters over the same fields. Create hands out the inner
 * interface so a builder can set camp, name, level and battler IDs, then takes Outer to pass on
 * the read-only object.
 */
using Assets.Src.SG.Server.Enum;
using System;
using System.Collections.Generic;
namespace Assets.Src.SG.M.MBattle.Domain
{
  /// <summary>
  /// 战斗部队。
  /// </summary>
  public class BattleTroop : InnerBattleTroop
  {
    private Camp mCamp;
    private IList<int> mBattlerIDs;
    private int mLevel;
    private String mName;

    private BattleTroop() { }

    /// <summary>
    /// Returns the setter-bearing interface; callers use its Outer property to get the BattleTroop.
    /// </summary>
    public static InnerBattleTroop Create()
    {
      return new BattleTroop();
    }

    /// <summary>
    /// Gives a holder of the read-only BattleTroop access to the setters again.
    /// </summary>
    public InnerBattleTroop Inner
    {
      get { return (InnerBattleTroop)this; }
    }

    /// <summary>
    /// 阵营。
    /// </summary>
    public Camp Camp{
      get{
        return mCamp;
      }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public String Name
    {
      get { return mName;}
    }

    /// <summary>
    /// 等级。
    /// </summary>
    public Int32 Level
    {
      get { return mLevel; }  
    }

    /// <summary>
    /// 英雄id列表。
    /// </summary>
    public IList<Int32> BattlerIDs
    {
      // Returns the stored list itself, so callers can change its contents.
      get { return mBattlerIDs; }
    }


    #region InnerBattleTroop 实现
    /// <summary>
    /// Explicit implementation means these setters are reachable only through an InnerBattleTroop
    /// reference.
    /// </summary>
    IList<int> InnerBattleTroop.BattlerIDs
    {
      get
      {
        return mBattlerIDs;
      }
      set
      {
        mBattlerIDs = value;
      }
    }

    Camp InnerBattleTroop.Camp
    {
      get
      {
        return mCamp;
      }
      set
      {
        mCamp = value;
      }
    }

    Int32 InnerBattleTroop.Level
    {
      get
      {
        return mLevel;
      }
      set
      {
        mLevel = value;
      }
    }

    String InnerBattleTroop.Name
    {
      get
      {
        return mName;
      }
      set
      {
        mName = value;
      }
    }

    /// <summary>
    /// Completes the round trip from the inner interface back to this object.
    /// </summary>
    BattleTroop InnerBattleTroop.Outer
    {
      get { return this; }
    }
    #endregion
  }
}
