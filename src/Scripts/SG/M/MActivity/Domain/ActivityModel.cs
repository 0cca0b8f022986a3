/*
 * Serialized config record for an activity item. Unity serialization fills the SerializeField
 * fields, and Lua and C# read them through getters. Most getters return raw fields. String fields
 * that name enums are converted with ToEnum on every read. The comma- or bar-separated list fields
 * are parsed on first use and kept in private lists. ItemType always reports ACTIVITY.
 */
using Assets.Src.SG.Server.Enum;
using System;
using System.Collections.Generic;
using Assets.Src.Core;
using Assets.Src.Core.Framework.Domain;
using SLua;
using FF.Common.Stream;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain
{
	[Serializable]
	[CustomLuaClass]
    internal class ActivityModel : BasicItemModel
	{
		[SerializeField]
		private String type;
        [SerializeField]
        private int switchID;
        [SerializeField]
        private int timeSwitchID;
        [SerializeField]
        private bool hasSwitch;
	    /// <summary>
	    /// Raw comma-separated text behind SwitchIDList; it is never read directly by callers.
	    /// </summary>
	    [SerializeField]
	    private string switchIDList;

	    [SerializeField]
	    private bool hasMultiSwitch = false;

		[SerializeField]
        private string desc;
        [SerializeField]
        private string detailDesc;
        [SerializeField]
        private bool gift;
		[SerializeField]
		private string giftType;
		[SerializeField]
		private int index;
		[SerializeField]
		private string mealMissionList;
		[SerializeField]
		private string mealTimeList;
		[SerializeField]
		private string funcPromptType;
		[SerializeField]
		private bool isRank;
		[SerializeField]
		private string rankType;
        [SerializeField]
        private bool isPeriodRank;
		[SerializeField]
		private bool missionGift;
		[SerializeField]
		private string missionType;
		[SerializeField]
		private bool abandoned;
        [SerializeField]
        private bool inActivityView;
		[SerializeField]
        private int periodActivityID;
        [SerializeField]
        private bool showTime;
        [SerializeField]
        private bool soldierDial;

		/// <summary>
		/// Parse caches for MealMissionList and MealTimeList. Each stays null until its property is
		/// first read, and is then reused for the life of the object.
		/// </summary>
		private IList<int> _mealMissionList;
		private IList<IList<int>> _mealTimeList;

        public ActivityModel()
		{

		}
        public SGActivityType Type
        {
            get
            {
                // Converted on every read rather than cached, unlike the parsed list properties
                // below.
                return type.ToEnum<SGActivityType>();
            }
        }

        public bool HasSwitch
        {
            get
            {
                return hasSwitch;
            }
        }

        public int SwitchID
        {
            get
            {
                return switchID;
            }
        }

        public String Desc
        {
            get
            {
                return desc;
            }
        }

		public String DetailDesc
		{
			get
			{
				return detailDesc;
			}
		}

        public bool IsGift
        {
            get
            {
                return gift;
            }
        }

		public GiftType GiftType
		{
			get
			{
				return giftType.ToEnum<GiftType>();
			}
		}
        
		public int Index
		{
			get
			{
				return index;
			}
		}

		/// <summary>
		/// Parses mealMissionList once; for example "3,7,12" gives [3, 7, 12]. Convert.ToInt32
		/// throws on a part that is not an integer. Later reads return the same cached list.
		/// </summary>
		public IList<int> MealMissionList
		{
			get
			{
				if(_mealMissionList.IsNull())
				{
					_mealMissionList = mealMissionList.SplitByChar(',').Stream().
						Map(Convert.ToInt32).ToList();
				}
				return _mealMissionList ;
			}
		}

		/// <summary>
		/// Splits on '|' into groups and then each group on ',' into ints; for example "1,2|3,4"
		/// gives [[1,2],[3,4]]. The result is cached after the first read.
		/// </summary>
		public IList<IList<int>> MealTimeList 
		{
			get
			{
				if(_mealTimeList.IsNull())
				{
					_mealTimeList = mealTimeList.Split('|').Stream().Map((timeStr) =>
					{
						return timeStr.SplitByChar(',').Stream().Map(Convert.ToInt32).ToList();
					}).ToList();
				}
				return _mealTimeList;
			}
		}

		/// <summary>
		/// A blank funcPromptType yields FuncPromptType.NULL and is not passed to ToEnum.
		/// </summary>
		public FuncPromptType FuncPromptType
		{
			get
			{
				if (funcPromptType.IsStrNotBlank())
				{
					return funcPromptType.ToEnum<FuncPromptType>();
				}
				return global::FuncPromptType.NULL;
			}
		}

		public bool IsRank
		{
			get 
			{
				return isRank;
			}
		}

		public SGRankType RankType
		{
			get
			{
				return rankType.ToEnum<SGRankType>();
			}
		}

        public bool IsPeriodRank
        {
            get
            {
                return isPeriodRank;
            }
        }

		public bool IsMissionGift
		{
			get
			{
				return missionGift;
			}
		}

		public SGMissionType MissionType
		{
			get
			{
				return missionType.ToEnum<SGMissionType>();
			}
		}

		public bool IsAbandoned
		{
			get
			{
				return abandoned;
			}
		}

		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.ACTIVITY;
			}
		}

		public bool InActivityView
		{
			get
			{
				return inActivityView;
			}
		}

		public int PeriodActivityID
		{
			get { return periodActivityID; }
		}

	    /// <summary>
	    /// Unlike the meal caches, this one is parsed again whenever IsBlank holds for it, not only
	    /// when it is null. It uses CommonExtensions.ToInt rather than Convert.ToInt32.
	    /// </summary>
	    private IList<int> mSwitchIDList;
	    public IList<int> SwitchIDList
	    {
	        get
	        {
	            if (mSwitchIDList.IsBlank()) mSwitchIDList = switchIDList.SplitByChar(',').Stream().Map(CommonExtensions.ToInt).ToList();
	            return mSwitchIDList;
	        }
	    }

	    public bool HasMultiSwitch
	    {
	        get { return hasMultiSwitch; }
	    }

	    public int TimeSwitchID
	    {
	        get { return timeSwitchID; }
	    }

	    /// <summary>
	    /// True only for a positive timeSwitchID, so 0 or a negative value reads as having no time
	    /// switch.
	    /// </summary>
	    public bool HasTimeSwitchID
	    {
	        get { return timeSwitchID > 0; }
	    }

	    public bool ShowTime
	    {
	        get { return showTime; }
	    }

	    public bool SoldierDial
	    {
	        get { return soldierDial; }
	    }
	}
}
