/*
 * Serializable configuration record for an avatar head. Unity's SerializeField fills the private
 * fields. The type and classify strings are converted to enums on every read, and each integer
 * pair becomes a Vector3 with z set to 0.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MOptions.Domain
{
    [Serializable]
    internal class HeadModel : BasicItemModel
    {
        [SerializeField]
        private string type;
        [SerializeField]
        private string classify;
        [SerializeField]
        private string openDesc;

        [SerializeField]
        private int headPosX;
        [SerializeField]
        private int headPosY;
        [SerializeField]
        private int previewPosX;
        [SerializeField]
        private int previewPosY;
        [SerializeField]
        private int chatPosX;
        [SerializeField]
        private int chatPosY;

        public override SGItemType ItemType
        {
            get { return SGItemType.HEAD; }
        }

        public HeadType HeadType
        {
            // Converted each time the property is read. A string that is not an enum name is
            // handled however ToEnum handles it.
            get { return type.ToEnum<HeadType>(); }
        }

        public HeadClassify HeadClassify
        {
            get { return classify.ToEnum<HeadClassify>(); }
        }

        public string OpenDesc
        {
            get { return openDesc; }
        }

        public Vector3 HeadPos
        {
            // Built from the two integer fields. For example, headPosX 10 and headPosY -20 give
            // (10, -20, 0).
            get { return new Vector3(headPosX, headPosY, 0); }
        }

        public Vector3 PreviewPos
        {
            get { return new Vector3(previewPosX, previewPosY, 0); }  
        }

        public Vector3 ChatPos
        {
            get { return new Vector3(chatPosX, chatPosY, 0); }  
        }
    }
}
