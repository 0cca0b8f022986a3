/*
 * Plays audio prefabs chosen by SGAudioType. Each type name maps to the bundle whose name starts
 * with "audio/prefab" and ends in that name. The first play of a type loads its prefab through
 * ResService and keeps the SGAudio component as a prototype under a shared container object. Every
 * play clones that prototype, tracks the clone by ID while it plays, and then removes it and calls
 * Back on its game object. Start must run first, because it sets the static instance and creates
 * the dictionaries that every other member uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using UnityEngine;

namespace Assets.Src.SG.System
{
	public class  AudioService : Assets.Src.Core.Framework.Service
	{
		/** 单例 */
		private static AudioService ins;
		public static AudioService Ins { get { return ins; } }

		/** 资源服务 */
		[Inject(false)]
		private ResService mResService;

		/** Prefab名到AB名的映射 */
		private IDictionary<string, string> mAudioABNameDic;

		/** 音频预制原型 */
		private IDictionary<string, SGAudio> mAudioPrototypeDic;

		/** 当前正在播放的音频 */
		private IDictionary<int, SGAudio> mPlayingAudioDic;

		/** 容器 */
		private GameObject mContainer;

		private Func<SGAudio, bool> mMuteStrategy;
		public Func<SGAudio, bool> MuteStrategy
		{
			get { return mMuteStrategy; }
			// Applies the new strategy at once to every audio that is playing, and a null strategy
			// unmutes them all. Later plays apply it in DoPlayAudio.
			set
			{
				mMuteStrategy = value;
				if (mMuteStrategy.IsNotNull())
				{
					mPlayingAudioDic.Values.Stream().ForEach(i =>
					{
						i.Mute = mMuteStrategy.Invoke(i);
					});
				}
				else
				{
					mPlayingAudioDic.Values.Stream().ForEach(i =>
					{
						i.Mute = false;
					});
				}
			}
		}

		#region Service Implementations
		IEnumerator<Yieldable> Assets.Src.Core.Framework.Service.Start()
		{
			ins = this;

			mAudioPrototypeDic = new Dictionary<string, SGAudio>();
			mAudioABNameDic = new Dictionary<string, string>();
			mPlayingAudioDic = new Dictionary<int, SGAudio>();

			// For example, "audio/prefab/click" is stored under the key "click". If two bundles
			// share a short name, Add throws.
			SGABNames.ABNames.Stream().Filter(i => i.StartsWith("audio/prefab")).ForEach(i => 
			{
				var prefabShortName = getABShortName(i);
				mAudioABNameDic.Add(prefabShortName, i);
			});

			mContainer = "-Audios-".NewObj();
			yield break;
		}

		void Assets.Src.Core.Framework.Service.Stop()
		{
			
			ins = null;
		}
		#endregion

		#region Interfaces
		public Yieldable PlayAudio(SGAudioType type)
		{
			return DoPlayAudio(type).RunAsJob();
		}

		/// <summary>
		/// Stops every audio in the group first, so that a new sound replaces what the group was
		/// playing.
		/// </summary>
		public Yieldable PlayAudio(SGAudioType type, string group)
		{
			this.StopAudio(group);
			return DoPlayAudio(type, group).RunAsJob();
		}

		public void StopAudio(SGAudioType type)
		{
			// Copies the playing values into a list first, so the loop does not run over the live
			// dictionary.
			mPlayingAudioDic.Values.Stream().ToList().Stream().Filter(i=>i.Type == type).ForEach(i =>
			{
				i.Stop();
			});
		}

		public void StopAudio(string group)
		{
			mPlayingAudioDic.Values.Stream().ToList().Stream().Filter(i=>i.Group == group).ForEach(i =>
			{
				i.Stop();
			});
		}

		public void StopAllAudio()
		{
			mPlayingAudioDic.Values.Stream().ToList().Stream().ForEach(i =>
			{
				i.Stop();
			});
		}
		#endregion

		#region Implements

		private string getABShortName(string abName)
		{
			// When there is no slash, LastIndexOf returns -1 and the whole name is returned.
			int idx = abName.LastIndexOf("/");
			return abName.Substring(idx+1);
		}

		private IEnumerator<Yieldable> DoPlayAudio(SGAudioType type, string group = null)
		{
			string name = type.GetName().ToLower();
			if (mAudioPrototypeDic.ContainsKey(name))
			{
				// A null entry means another play of the same type is still loading the prefab, so
				// this play waits for it.
				if (mAudioPrototypeDic[name].IsNull())
				{
					yield return Jobs.Wait(() => mAudioPrototypeDic[name].IsNotNull());
				}
			}
			else
			{
				// The null placeholder is stored before the yield, so plays of the same type that
				// start during the load wait for it instead of loading again.
				mAudioPrototypeDic[name] = null;
				string abName = mAudioABNameDic.Get(name);
				var ghost = mResService.LoadPrefab(abName, name, async: false);
				yield return ghost;
				mAudioPrototypeDic[name] = ghost.AsPrefab().AddTo(mContainer).GetComponent<SGAudio>();
			}

			var prototype = mAudioPrototypeDic[name];
			var audio = prototype.Clone().AddGOTo<SGAudio>(mContainer);
			audio.Group = group;
			audio.Type = type;
			if (mMuteStrategy.IsNotNull())
			{
				audio.Mute = mMuteStrategy.Invoke(audio);
			}
			mPlayingAudioDic.Add(audio.ID, audio);
			
			// The clone stays in the playing set until Play's yieldable completes.
			yield return audio.Play();
			mPlayingAudioDic.Remove(audio.ID);
			audio.gameObject.Back();
		}


		private void OnPlayEnd(SGAudio audio)
		{
			mPlayingAudioDic.Remove(audio.ID);
			audio.gameObject.Back();
		}
		#endregion
	}
}
