/*
 * Result handle for an asynchronous resource load that a job can yield on. The loader reports
 * through ResGhost_Inner with one object, a list or a failure, and each of these marks the handle
 * finished. Callers then read the result through the As casts and give it back with BackRes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Common;
using FF.Worker;
using FF.Worker.Yield;
using UnityEngine;


namespace Assets.Src.SG.System
{
    /// <summary>
    /// 资源加载结果
    /// </summary>
    class ResGhost : Yieldable, ResGhost_Inner, Cancelable
    {
        private UnityEngine.Object mObj;

        private IList mObjList;

        private bool mFinished;

        private bool mSucceed;

        public ResGhost()
        {
        }

        public UnityEngine.Object RawRes
        {
            get
            {
                return mObj;
            }
        }

        bool Cancelable.Canceled
        {
            get
            {
                return false;
            }
        }

        bool Yieldable.Finished
        {
            get
            {
                return mFinished;
            }
        }

        bool Yieldable.FinishJob
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each As method is a plain cast of the stored object, so it returns null after a failure
        /// and throws if the loaded type differs.
        /// </summary>
        public GameObject AsPrefab()
        {
            return (GameObject)mObj;
        }

        public TextAsset AsText()
        {
            return (TextAsset)mObj;
        }

        public Sprite AsSprite()
        {
            return (Sprite)mObj;
        }

        /// <summary>
        /// The list casts succeed only when the list passed to Succeed&lt;T&gt; implements the
        /// requested IList&lt;T&gt;, e.g. a List&lt;Sprite&gt; for AsSpriteList.
        /// </summary>
        public IList<GameObject> AsPrefabList()
        {
            return (IList<GameObject>)mObjList;
        }

        public IList<TextAsset> AsTextList()
        {
            return (IList<TextAsset>)mObjList;
        }

        public IList<Sprite> AsSpriteList()
        {
            return (IList<Sprite>)mObjList;
        }

        /// <summary>
        /// 归还已加载的资源
        /// </summary>
        public void BackRes(ResService rs)
        {
            // Every loaded object is returned to the ResService and the references are cleared, so
            // a second call returns nothing more.
            if (mObj.IsNotNull())
            {
                rs.Back(mObj);
                mObj = null;
            }

            if (mObjList.IsNotNull())
            {
                foreach (object obj in mObjList)
                {
                    rs.Back((UnityEngine.Object)obj);
                }

                mObjList = null;
            }
        }

        void Cancelable.Cancel()
        {
            // Loads cannot be cancelled through this handle.
            throw new NotSupportedException();
        }

        void Yieldable.OnFrame(FF.Worker.Job job, FF.Worker.Worker worker)
        {
        }

        void Yieldable.OnYield(FF.Worker.Job job, FF.Worker.Worker worker)
        {
        }

        void ResGhost_Inner.Succeed(UnityEngine.Object obj)
        {
            mObj = obj;
            mFinished = true;
            mSucceed = true;
        }

        /// <summary>
        /// Failure only marks the handle finished, and the stored objects stay null.
        /// </summary>
        void ResGhost_Inner.Fail()
        {
            mFinished = true;
        }

        void ResGhost_Inner.Succeed<T>(IList<T> objList)
        {
            // The non-generic IList is kept so that one field serves every element type.
            mObjList = (IList)objList;
            mFinished = true;
            mSucceed = true;
        }

        public static WaitAll operator &(ResGhost a, ResGhost b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static WaitOne operator |(ResGhost a, ResGhost b)
        {
            return Jobs.WaitOne(a, b);
        }

        public static WaitAll operator &(ResGhost a, Yieldable b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static WaitOne operator |(ResGhost a, Yieldable b)
        {
            return Jobs.WaitOne(a, b);
        }
    }
}
