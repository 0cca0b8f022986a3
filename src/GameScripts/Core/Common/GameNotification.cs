/*
 * Schedules and cancels local notifications through LocalNotification, using notification ids from
 * 1 up to the count passed to Init. Init must run first so CleanNotification knows how many ids to
 * cancel. Init cancels them once and ignores later calls, while Reset cancels them again.
 */
using System;
using UnityEngine;
using Assets.Src.SG;

namespace Assets.Src.Core.Common
{
	public static class GameNotification
	{
		/// <summary>
		/// init
		/// </summary>
		/// <param name="num"> 用到了几条通知.</param>
		public static void Init(int num)
		{
			if(inited)return;
			_num = num;
			CleanNotification ();
			inited = true;
		}

		/// <summary>
		/// 離線時調用
		/// </summary>
		public static void Reset()
		{
			CleanNotification ();
		}

		/// <summary>
		/// 兩通知方法http://docs.unity3d.com/ScriptReference/iOS.LocalNotification.html
		/// </summary>
		public static void NotificationMessage (int index, string title, string message, bool isRepeatDay, int hour, int min = 0, int sec = 0)
		{
			DateTime now = DateTime.Now;
			// Builds today's date at the given time. The overload below moves it to tomorrow, or
			// drops it, if that time has already passed.
			DateTime sendTime = new DateTime(now.Year, now.Month, now.Day, hour, min, sec);
			NotificationMessage (index, title, message, isRepeatDay, sendTime);
		}

		public static void NotificationMessage (int index, string title, string message, bool isRepeatDay, DateTime sendTime)
		{
			DateTime now = DateTime.Now;
			if (sendTime <= now) 
			{
				if (isRepeatDay) 
				{
					sendTime += new TimeSpan (1, 0, 0, 0);
				} 
				else 
				{
					return;
				}
			}

			// Ids are offset by one so index 0 maps to id 1, matching the range that
			// CleanNotification cancels.
			int id = index + 1;
			Color32 color = new Color32 (0xff, 0x44, 0x44, 0xff);
			// This is the delay until firing, in whole seconds; for example, now 20:00 and target
			// 21:30 gives 5400.
			long fireTime = (long)(sendTime - now).TotalSeconds;
			if (isRepeatDay) 
			{
				LocalNotification.SendRepeatingNotification (id, fireTime, 86400 /*24 hours*/, title, message, color, true, true, true, "app_icon");
			} 
			else 
			{
				LocalNotification.SendNotification (id, fireTime, title, message, color, true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
			}
		}

		private static void CleanNotification()
		{
			for (int i = 1; i <= _num; i++) {
				LocalNotification.CancelNotification (i);
			}
		}

		private static bool inited = false;
		private static int _num;

	}
}
