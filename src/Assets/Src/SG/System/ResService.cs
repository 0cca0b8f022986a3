/*
 * Loads assets from asset bundles through ABService and remembers which bundle agent each loaded
 * object came from. Each public load method returns a ResGhost at once and starts a job. The job
 * loads the bundle and the asset, instantiates GameObjects (attaching them to a VisualContainer if
 * one is given), maps the object's instance ID to its ABAgent, and completes the ghost. Back looks
 * up an object's ID, destroys it if it is a GameObject, and returns the agent to ABService. Start
 * creates the map, so it must run before any load or Back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using YieldableCollection = System.Collections.Generic.IEnumerator<FF.Worker.Yieldable>;

namespace Assets.Src.SG.System
{
    internal class ResService : Service
    {
        public ResService()
        {
        }

        // 加载资源
        public ResGhost LoadPrefab(string abName, string prefabName, ResGhost ghost = null, VisualContainer container = null, bool async = true)
        {
            if (abName.IsBlank()) { throw new ArgumentNullException("abName"); }

            if (ghost == null) { ghost = new ResGhost(); }
            DoLoadAsset<GameObject>(abName, prefabName, ghost, container, async).RunAsJob();
            return ghost;
        }

        // 加载资源
        public ResGhost LoadSprite(string abName, string prefabName, ResGhost ghost = null, bool async = true)
        {
            if (abName.IsBlank()) { throw new ArgumentNullException("abName"); }

            if (ghost == null) { ghost = new ResGhost(); }
            DoLoadAsset<Sprite>(abName, prefabName, ghost, null, async).RunAsJob();
            return ghost;
        }

        // 加载资源
        public ResGhost LoadAllSprite(string abName, ResGhost ghost = null)
        {
            if (ghost == null) { ghost = new ResGhost(); }
            DoLoadAllAsset<Sprite>(abName, ghost).RunAsJob();
            return ghost;
        }

        // 加载资源
        public ResGhost LoadText(string abName, string prefabName, ResGhost ghost = null, bool async = true)
        {
            if (abName.IsBlank()) { throw new ArgumentNullException("abName"); }

            if (ghost == null) { ghost = new ResGhost(); }
            DoLoadAsset<TextAsset>(abName, prefabName, ghost, null, async).RunAsJob();
            return ghost;
        }

        // 回收资源
        public void Back(UnityEngine.Object obj)
        {
            ABAgent ab;
            if (mObjectID_AB_Map.TryGetValue(obj.GetInstanceID(), out ab))
            {
                mObjectID_AB_Map.Remove(obj.GetInstanceID());
                // Only GameObjects, which are instantiated copies, are destroyed; other asset
                // types are left to the bundle.
                if (obj is GameObject) { UnityEngine.Object.Destroy(obj); }
                mABService.Back(ab);
            }
        }

        /// <summary>
        /// The out agent is used only after the Load yield returns. With async set, it awaits
        /// LoadAssetAsync and takes the result; otherwise it calls LoadAsset directly.
        /// </summary>
        private YieldableCollection DoLoadAsset<T>(string abName, string assetName, ResGhost_Inner ghost, VisualContainer container = null, bool async = true)
            where T : UnityEngine.Object
        {
            ABAgent ab;
            yield return mABService.Load(abName, out ab);

            var asset = default(UnityEngine.Object);
            // 如果是异步加载
            if (async)
            {
                // 等待读取
                var loadAssetResult = ab.LoadAssetAsync<T>(assetName);
                yield return loadAssetResult;
                asset = loadAssetResult.TakeResult();
            }
            // 如果是等待读取
            else
            {
                asset = ab.LoadAsset<T>(assetName);
            }

            // 如果是GameObject类则实例化它
            if (asset is GameObject)
            {
                // Instantiate gives the clone a name ending in "(Clone)", so the asset's name is
                // saved and put back.
                var assetName2 = asset.name;
                asset = UnityEngine.Object.Instantiate(asset);
                asset.name = assetName2;
                if (container.IsNotNull())
                {
                    container.AddChild((GameObject)asset);
                }
            }

            // The key is the instance's ID, not the prefab's, so Back must be given the object
            // that the ghost delivered.
            mObjectID_AB_Map[asset.GetInstanceID()] = ab;
            ghost.Succeed(asset);
        }

        /// <summary>
        /// Same steps as DoLoadAsset.
        /// </summary>
        private YieldableCollection DoLoadAsset2<T>(string abName, string assetName, ResGhost_Inner ghost,
            VisualContainer container = null, bool async = true) where T : UnityEngine.Object
        {
            ABAgent ab;
            yield return mABService.Load(abName, out ab);

            var asset = default(UnityEngine.Object);
            // 如果是异步加载
            if (async)
            {
                // 等待读取
                var loadAssetResult = ab.LoadAssetAsync<T>(assetName);
                yield return loadAssetResult;
                asset = loadAssetResult.TakeResult();
            }
            // 如果是等待读取
            else
            {
                asset = ab.LoadAsset<T>(assetName);
            }

            // 如果是GameObject类则实例化它
            if (asset is GameObject)
            {
                var assetName2 = asset.name;
                asset = UnityEngine.Object.Instantiate(asset);
                asset.name = assetName2;
                if (container.IsNotNull())
                {
                    container.AddChild((GameObject)asset);
                }
            }
            mObjectID_AB_Map[asset.GetInstanceID()] = ab;
            ghost.Succeed(asset);
        }

        /// <summary>
        /// Every asset in the list is mapped to the same agent. When T is GameObject, list items
        /// are replaced in place by clones, and unlike DoLoadAsset their names keep the clone
        /// suffix.
        /// </summary>
        private YieldableCollection DoLoadAllAsset<T>(string abName, ResGhost_Inner ghost) where T : UnityEngine.Object
        {
            ABAgent ab;
            yield return mABService.Load(abName, out ab);

            var assetList = ab.LoadAllAsset<T>();

            // 如果是GameObject类则实例化它
            if (typeof(T) == typeof(GameObject))
            {
                for (var i = 0; i < assetList.Count; i++)
                {
                    assetList[i] = UnityEngine.Object.Instantiate(assetList[i]);
                }
            }
            foreach (var current in assetList)
            {
                mObjectID_AB_Map[current.GetInstanceID()] = ab;
            }
            ghost.Succeed(assetList);
        }

        YieldableCollection Service.Start()
        {
            // Load or Back calls made before this line would find the map null.
            mObjectID_AB_Map = new Dictionary<int, ABAgent>();
            yield break;
        }

        void Service.Stop()
        {
        }

        #region 注入的对象
        private int mLoopState = 1;
        [Inject(Lazy = false)]
        private ABService mABService;
        [Inject(Lazy = false)]
        private LoopService mLoopService;
        #endregion

        #region private fields
        /// <summary>
        /// Instance ID to bundle agent. Several objects can share one agent, and each object's Back
        /// returns it once.
        /// </summary>
        private Dictionary<int, ABAgent> mObjectID_AB_Map;
        #endregion
    }
}
