/*
 * Lightweight index of item models. ItemModelList is the serialized list of entries, and each
 * ItemModelSubstitute records an item's ID, alias, model class name and the byte range of its JSON
 * inside a shared blob. GetModel builds the real model on first use: it gets an object registered
 * under modelName from the injector and decodes the slice as UTF-8. It then overwrites the
 * object's fields from that JSON and registers any capacity supplier with CapacityStore.
 * Double-checked locking on a volatile flag means concurrent callers build the model once. The
 * second constructor wraps an already built model and marks it loaded, so the blob is never read
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using FF.IOC;

using UnityEngine;

using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;

namespace Assets.Src.Core.Framework.Domain {
    [Serializable]
    internal class ItemModelList {
        [SerializeField]
        private List<ItemModelSubstitute> modelInfoList;

        // property ----------------------------------------------------
        public IList<ItemModelSubstitute> ModelInfoList {
            get { return modelInfoList; }
        }
        
    }

    /// <summary>
    /// ItemModel的代替品, 各子系统定义的ItemModel类型可以在该类中找到导航信息
    /// </summary>
    [Serializable]
    internal class ItemModelSubstitute {
        [SerializeField]
        private int itemID;
        [SerializeField]
        private string alias;
        [SerializeField]
        private string modelName;
        // 元数据在文件中的位置偏移
        [SerializeField]
        private int offset;
        [SerializeField]
        private int length;

        private ItemModel mModel;
        /// <summary>
        /// Volatile so that a thread seeing true on the unlocked check also sees the mModel
        /// assigned before it.
        /// </summary>
        private volatile bool mLoaded = false;
        private object mSyncRoot = new object();

        // property -------------------------------------------------

        public int ItemID {
            get { return itemID; }
        }

        public string Alias {
            get { return alias; }
        }

        public SGItemType ItemType {
            // Derived from the item ID on each read, not stored.
            get { return SGItemTypes.ForItemID(ItemID); }
        }

        public ItemModelSubstitute() {}

        public ItemModelSubstitute(ItemModel model) {
            itemID = model.ItemID;
            alias = model.Alias;
            mModel = model;
            mLoaded = true;
        }

        /// <summary>
        /// 获取元数据的实际对象
        /// </summary>
        /// <typeparam name="TModel">item元数据对象</typeparam>
        /// <param name="itemModelsBytes">所有item元数据内容</param>
        /// <param name="injector">对象注入器用于对象的创建</param>
        /// <returns></returns>
        public TModel GetModel<TModel>(byte[] itemModelsBytes, Injector injector) where TModel : class, ItemModel {
            if (!mLoaded) {
                lock (mSyncRoot) { 
                    // Checked again inside the lock because another thread may have finished
                    // loading while this one waited.
                    if (!mLoaded) {
                        // 创建ModelObject
                        mModel = injector.GetObject<ItemModel>(modelName);
                        // 截取相应的内容用于ModelObject的赋值
                        var json = encoding.GetString(itemModelsBytes, offset, length);
                        try {
                            JsonUtility.FromJsonOverwrite(json, mModel);
                        } catch (Exception) {
                            this.Error("ItemModel JSON格式错误! {0}@{1}", alias, itemID);
                            // Rethrown after logging; mLoaded stays false, so a later call starts
                            // the load over with a new object.
                            throw;
                        }
                        if (mModel.CapacitySupplier.IsNotNull())
                            CapacityStore.Ins.AddSupplier(mModel.CapacitySupplier);
                        // Set last, after parsing and supplier registration, so no caller skips
                        // the lock and gets a half-filled model.
                        mLoaded = true;
                    }
                }
            }
            // The cast throws InvalidCastException if the stored model is not a TModel.
            return (TModel)mModel;
        }

        /// <summary>
        /// One shared encoder, used only for decoding slices.
        /// </summary>
        static UTF8Encoding encoding = new UTF8Encoding();
    }
}
