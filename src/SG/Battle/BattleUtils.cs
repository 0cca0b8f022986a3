/*
 * Packs a camp and a formation index into one battler ID: the camp is the last decimal digit and
 * the index is the rest.
 */
using System;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MBattle
{
  public static class BattleUtils
  {
    /// <summary>
    /// For example, camp 2 with index 3 gives 32; ToCamp(32) is 2 and ToIndex(32) is 3. This holds
    /// only for camp values from 0 to 9.
    /// </summary>
    public static int ToBattlerID(Camp camp, Int32 index)
    {
      return index * 10 + (Int32)camp;
    }

    public static int ToBattlerID(Camp camp, FormIndex index)
    {
      return ToBattlerID(camp, (Int32)index);
    }

    public static Camp ToCamp(Int32 battlerID)
    {
      return (Camp)(battlerID % 10);
    }

    public static FormIndex ToIndex(Int32 battlerID)
    {
      return (FormIndex)(battlerID / 10);
    }
  }
}
