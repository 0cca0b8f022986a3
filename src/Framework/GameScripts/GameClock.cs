/*
 * Keeps a game clock anchored to the last known server timestamp. Until SetServerTime runs, both
 * anchors hold the local time from class load, so GameTime simply follows the local clock.
 */
using System;
using FF.Worker;
using Assets.Src.SG;
using FF.Event;
using UnityEngine.Rendering;
using UnityEngine;

internal static class GameClock
{
    private static long mStartTime=0;
	private static long mServerStartTime=0;

    static GameClock(){
        mStartTime=mServerStartTime=FFExtensions.GetTime(DateTime.Now);
    }

    /// <summary>
    /// 设置服务器时间
    /// </summary>
    /// <param name="serverTime">服务器时间</param>
	public static void SetServerTime(long serverTime){
		mServerStartTime=serverTime;
		mStartTime=FFExtensions.GetTime(DateTime.Now);
	}

	/// <summary>
	/// 获得服务器当前游戏时间
	/// </summary>
	/// <description>返回统一格式的时间戳</description>
	/// <returns>游戏时间</returns>
	public static long GameTime{
		get{
			// Adds the local time elapsed since the anchor was set to the server anchor. For
			// example, server 5000 set at local 1000 and read at local 1300 gives 5300.
			return mServerStartTime+FFExtensions.GetTime(DateTime.Now)-mStartTime;
		}
	}

	/// <summary>
	/// 最近一次设置的服务器时间
	/// </summary>
	/// <description>返回统一格式的时间戳</description>
	/// <returns>服务器时间</returns>
	public static long ServerStartTime{
		get{
			return mServerStartTime;
		}
	}
}
