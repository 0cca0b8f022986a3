/*
 * Reads typed switch settings for an activity item, and is exposed to Lua through SLua. Each typed
 * getter passes GetSwitchAbility a selector that pulls one value out of a StringEntry. The helper
 * asks the ActivityService for the item's switch, and returns the caller's default when there is
 * no switch, the switch is closed, or it has no entry under the key.
 */
using System;
using Assets.Src.Core.External;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.Domain.Switch;
using SLua;

namespace Assets.Src.SG.M.MActivity
{
	[CustomLuaClass]
	public class ActivitySwitchHelper
	{
		private ActivityService mAS;

		internal ActivitySwitchHelper(ActivityService @as)
		{
			mAS = @as;
		}
		
		public int getInt(int itemID, string key, int def)
		{
			return GetSwitchAbility(itemID, key, entry => entry.IntValue, def);
		}

		public float getFloat(int itemID, string key, float def)
		{
			return GetSwitchAbility(itemID, key, entry => entry.FloatValue, def);
		}

		public double getDouble(int itemID, string key, double def)
		{
			return GetSwitchAbility(itemID, key, entry => entry.DoubleValue, def);
		}

		public long getLong(int itemID, string key, long def)
		{
			return GetSwitchAbility(itemID, key, entry => entry.LongValue, def);
		}

		public string getString(int itemID, string key, string def)
		{
			return GetSwitchAbility(itemID, key, entry => entry.StringValue, def);
		}
		
		/// <summary>
		/// Example: getInt(5, "max", 3) returns 3 when item 5 has no switch or its switch is
		/// closed. The selector runs only on a non-null entry, so it never sees a missing key.
		/// </summary>
		private T GetSwitchAbility<T>(int itemID, string key, Func<StringEntry, T> func, T def)
		{
			var retValue = def;
			ActivitySwitch switcher;
			if (mAS.TryGetActivitySwitch(itemID, out switcher) && switcher.IsOpen)
			{
				var entry = switcher.GetAbilityEntry(key);
				if (entry.IsNotNull())
				{
					retValue = func(entry);
				}
			}
			return retValue;
		}
	}
}
