/*
 * Keeps a per-type "do not prompt again" flag for confirm boxes. On the enter-game event every
 * ConfirmBoxNotPromptType value is set to false, and Stop clears the map. EMPTY, and any type
 * missing from the map, always reads as false.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Base;
using FF.IOC.Injection;
using System.Collections.Generic;
using FF.Worker;
using System.Collections;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MCommon
{
	/// <summary>
	/// Common模块Service.
	/// </summary>
	class CommonService : BasicService
	{
		private IDictionary<ConfirmBoxNotPromptType,bool> notPromptTypeMap = new Dictionary<ConfirmBoxNotPromptType, bool>();

		[Inject( false )]
		private SystemEventGroup mSystemEG;

		public CommonService()
		{
		}

		public bool IsNotPromptConfirmBox( ConfirmBoxNotPromptType type )
		{
			if( type == ConfirmBoxNotPromptType.EMPTY )
			{
				return false;
			}
			return notPromptTypeMap.ContainsKey( type ) && notPromptTypeMap.Get( type );
		}

		public void SetNotPromptConfirmBox( ConfirmBoxNotPromptType type, bool notPrompt )
		{
			// Only types already in the map can be set, so calls made before the enter-game event,
			// or after Stop, change nothing.
			if( notPromptTypeMap.ContainsKey( type ) )
			{
				notPromptTypeMap[ type ] = notPrompt;
			}
		}

		protected override IEnumerator<Yieldable> Start()
		{
			// 进入游戏初始化弹出框不再提醒相关的字段。
			mSystemEG.onEnterGame.AddHandler( ()=> 
			{
				CommonExtensions.GetValues<ConfirmBoxNotPromptType>().Stream().ForEach( ( ConfirmBoxNotPromptType i ) =>
				{
					notPromptTypeMap[ i ] = false;
				});
			});
			yield break;
		}

		protected override void Stop()
		{
			notPromptTypeMap.Clear();
		}
	}
}
