/*
 * Loads Unity AssetBundles from the game's bundle directory and keeps a reference count for each
 * one. At start, ABService reads the manifest bundle, creates one ABAgent per bundle name and
 * links each agent to every dependency the manifest lists. Load finds the agent for a name and
 * returns one yieldable that joins the load of that agent and, recursively, of its dependencies,
 * and each Load adds a reference. Back undoes this: the reference drops cascade through the
 * dependencies into a shared queue, and any agent left with no reference is unloaded. Stop
 * disposes all agents but keeps the objects already taken from them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using UnityEngine;

namespace Assets.Src.SG.System
{
	/// <summary>
	/// Holds one bundle, its load state and its reference count, and lists the agents it depends
	/// on.
	/// </summary>
	sealed class ABAgent
	{
		public enum ABAgentState
		{
			UNLOADED,
			LOADING,
			LOADED
		}

		private string mABName;
		private GamePaths mPaths;
		private int mReferenceCount;
		private AssetBundle mAB;
		private ABAgentState mState;
		/// <summary>
		/// Stays null until AddDependency is first called, so readers test it with IsNotBlank.
		/// </summary>
		private List<ABAgent> mDependencies;

		public ABAgent(string abName, GamePaths paths)
		{
			mABName = abName;
			mPaths = paths;
		}

		public ABAgentState State{ get { return mState; } }
		public int ReferenceCount{ get { return mReferenceCount; } }
		public bool HasReference{ get { return mReferenceCount > 0; } }
		public string ABName{ get { return mABName; } }
		public IList<ABAgent> Dependencies{ get { return mDependencies; } }

		#region Loading

		private int mLastAsyncCode = -1;
		private int mCurrAsyncCode;
		/// <summary>
		/// Static, so asset loads started through DoLoadAssetAsync on any agent wait for one
		/// another.
		/// </summary>
		private static bool assetAsyncLock = false;

		/// <summary>
		/// Every call adds a reference, even when the bundle is already loaded. Only a call made
		/// while the state is UNLOADED starts reading the file, and callers that arrive during
		/// LOADING wait for LOADED.
		/// </summary>
		public Yieldable Load()
		{
			mReferenceCount++;
			if (mState == ABAgentState.LOADED)
			{
				return Jobs.None;
			}
			else if (mState == ABAgentState.LOADING)
			{
				return Jobs.Wait(() => mState == ABAgentState.LOADED);
			}
			else
			{
				mState = ABAgentState.LOADING;
				return DoLoadAB().RunAsJob();
			}
		}

		private IEnumerator<Yieldable> DoLoadAB()
		{
			var req = AssetBundle.LoadFromFileAsync(mPaths.ABDir + "/" + mABName);
			yield return req.AsYieldable();
			mAB = req.assetBundle;
			// If the read fails, the state goes back to UNLOADED so that a later Load can try
			// again.
			if (mAB.IsNull())
			{
				this.Error("AssetBundle 加载失败! : {0}", mABName);
				mState = ABAgentState.UNLOADED;
				yield break;
			}

			// If Unload ran while the file was still being read, the state is already UNLOADED, so
			// the bundle that has just arrived is dropped with its objects instead of being marked
			// LOADED.
			if (mState == ABAgentState.UNLOADED)
			{
				mAB.Unload(true);
				mAB = null;
				yield break;
			}

			mState = ABAgentState.LOADED;
		}

		public void AddDependency(ABAgent abAgent)
		{
			mDependencies = mDependencies ?? new List<ABAgent>();
			mDependencies.Add(abAgent);
		}

		/// <summary>
		/// Load added a reference to this agent and to each of its dependencies, so this recurses
		/// the same way. The clamp keeps the count at zero when extra calls arrive. Every agent at
		/// zero is queued, and the caller decides whether to unload it.
		/// </summary>
		public void ReduceReference(Queue<ABAgent> noRefQueue)
		{
			mReferenceCount--;
			mReferenceCount = Mathf.Clamp(mReferenceCount, 0, int.MaxValue);
			if (!HasReference)
			{
				noRefQueue.Enqueue(this);
			}
			if (mDependencies.IsNotBlank())
			{
				foreach (var ab in mDependencies)
				{
					ab.ReduceReference(noRefQueue);
				}
			}
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (mState == ABAgentState.LOADED)
			{
				mAB.Unload(unloadAllLoadedObjects);
				mAB = null;
			}
			mState = ABAgentState.UNLOADED;
		}

		public T LoadAsset<T>(string name) where T : UnityEngine.Object
		{
			if (mState == ABAgentState.LOADED)
			{
				return mAB.LoadAsset<T>(name);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Throws unless the bundle is LOADED. The result returned is filled in later by the job.
		/// </summary>
		public AsyncResult<T> LoadAssetAsync<T>(string name) where T : UnityEngine.Object
		{
			if (mState == ABAgentState.LOADED)
			{
				var result = new AsyncResultImpl<T>();
				DoLoadAssetAsync(name, result).RunAsJob();
				return result;
			}
			else
			{
				throw new NullReferenceException("请先加载AssetBundles");
			}
		}

		/// <summary>
		/// Takes the shared lock, polls the request until it is done and publishes the asset. It
		/// then waits one more step before it releases the lock.
		/// </summary>
		private IEnumerator<Yieldable> DoLoadAssetAsync<T>(string name, AsyncResultImpl<T> result) where T : UnityEngine.Object
		{
			if (assetAsyncLock)
			{
				yield return Jobs.Wait(() => !assetAsyncLock);
			}
			assetAsyncLock = true;
			var request = mAB.LoadAssetAsync<T>(name);
			yield return Jobs.Wait(() => request.isDone);
			result.Succeed(request.asset as T);
			yield return null;
			assetAsyncLock = false;
		}

		public IList<T> LoadAllAsset<T>() where T : UnityEngine.Object
		{
			if (mState == ABAgentState.LOADED)
			{
				return mAB.LoadAllAssets<T>();
			}
			return null;
		}

		public void Dispose(bool unloadAllLoadedObjects = true)
		{
			Unload(unloadAllLoadedObjects);
			mDependencies = null;
		}
		#endregion

	}

	class ABService : Assets.Src.Core.Framework.Service
	{
		[Inject(false)]
		private GamePaths mPaths;
		private Dictionary<string, ABAgent> mABAgentMap;
		/// <summary>
		/// Filled by ReduceReference and emptied again within the same Back call.
		/// </summary>
		private Queue<ABAgent> mNoRefQueue = new Queue<ABAgent>();

		#region Service Implementations

		/// <summary>
		/// The manifest is stored in a bundle named "ab". All agents are created before any
		/// dependency is linked, so the lookup by dependency name finds its agent.
		/// </summary>
		IEnumerator<Yieldable> Assets.Src.Core.Framework.Service.Start()
		{
			mABAgentMap = new Dictionary<string, ABAgent>();

			var req = AssetBundle.LoadFromFileAsync(mPaths.ABDir + "/ab");
			yield return req.AsYieldable();

			var manifestAB = req.assetBundle;
			var manifest = manifestAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
			var abNames = manifest.GetAllAssetBundles();
			foreach (var abName in abNames)
			{
				mABAgentMap[abName] = new ABAgent(abName, mPaths);
			}
			foreach (var aa in mABAgentMap.Values)
			{
				var ddNames = manifest.GetAllDependencies(aa.ABName);
				if (ddNames.IsNotBlank())
				{
					foreach (var ddName in ddNames)
					{
						aa.AddDependency(mABAgentMap[ddName]);
					}
				}
			}
			manifestAB.Unload(true);
		}

		/// <summary>
		/// Passing false unloads each bundle but keeps the assets that were already loaded from it.
		/// </summary>
		void Assets.Src.Core.Framework.Service.Stop()
		{
			foreach (var abAgent in mABAgentMap.Values)
			{
				abAgent.Dispose(false);
			}
			mABAgentMap.Clear();
			mABAgentMap = null;
		}
		#endregion

		#region interfaces
		/// <summary>
		/// Logs the error and throws ArgumentException for a name the manifest does not list.
		/// Otherwise abAgent is set before any loading starts.
		/// </summary>
		public Yieldable Load(string abName, out ABAgent abAgent)
		{
			if (!mABAgentMap.TryGetValue(abName, out abAgent))
			{
				this.Error("指定 AssetBundle 不存在!! abName:{0}", abName);
				throw new ArgumentException("abName");
			}
			return DoLoadAB(abAgent);
		}

		/// <summary>
		/// The queue can hold an agent twice or one that gained a reference again, so HasReference
		/// is checked again before each unload.
		/// </summary>
		public void Back(ABAgent abAgent)
		{
			abAgent.ReduceReference(mNoRefQueue);
			while (mNoRefQueue.Count > 0)
			{
				var ab = mNoRefQueue.Dequeue();
				if (!ab.HasReference)
				{
					ab.Unload(true);
				}
			}
		}
		#endregion

		#region implements
		private IEnumerator<Yieldable> DoLoadAB(ABAgent abAgent, FF.Worker.Yield.AsyncResultImpl<ABAgent> result)
		{
			List<ABAgent> list = new List<ABAgent>();
			CollABAgents(abAgent, list);
			Yieldable yieldable = null;
			foreach (var tmp in list)
			{
				var tmpYielable = tmp.Load();
				if (yieldable.IsNull())
				{
					yieldable = tmpYielable;
				}
				else
				{
					yieldable = yieldable.And(tmpYielable);
				}
			}
			yield return yieldable;
			result.Succeed(abAgent);
		}

		/// <summary>
		/// Walks depth-first and keeps duplicates, so a shared dependency appears once for each
		/// path that reaches it.
		/// </summary>
		private void CollABAgents(ABAgent aa, List<ABAgent> list)
		{
			list.Add(aa);
			if (aa.Dependencies.IsNotBlank())
			{
				foreach (var dependency in aa.Dependencies)
				{
					CollABAgents(dependency, list);
				}
			}
		}

		/// <summary>
		/// Recurses depth-first and chains each Load with And. For A depending on B and C, where C
		/// also depends on B, B is loaded twice and so gets two references. ReduceReference follows
		/// the same paths, so Back(A) removes both of them.
		/// </summary>
		private Yieldable DoLoadAB(ABAgent aa, Yieldable yieldable = null)
		{
			if (yieldable.IsNull())
			{
				yieldable = aa.Load();
			}
			else
			{
				yieldable = yieldable.And(aa.Load());
			}

			if (aa.Dependencies.IsNotBlank())
			{
				for (int i = 0; i < aa.Dependencies.Count; i++)
				{
					yieldable = DoLoadAB(aa.Dependencies[i], yieldable);
				}
			}
			return yieldable;
		}
		#endregion
	}
}
