/*
 * Serializable, Lua-exposed config model for one formation slot: its slot index, the level at
 * which it opens, and separate attack and defence positions. The raw integer fields are what Unity
 * serializes; they are turned into a FormIndex or a Vector3 each time a property is read.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MForm.Domain
{
    [CustomLuaClass]
    [Serializable]
    public class FormPointModel : BasicItemModel
    {
        [SerializeField]
        private int index;

        [SerializeField]
        private int openLevel;

        [SerializeField]
        private int atkPosX;
        [SerializeField]
        private int atkPosY;
        [SerializeField]
        private int defPosX;
        [SerializeField]
        private int defPosY;

        public FormPointModel() { }

        public override SGItemType ItemType
        {
            get { return SGItemType.FORM_POINT; }
        }

        public FormIndex Index
        {
            // Casts with no range check, so an int outside the named FormIndex values still comes
            // back as an unnamed enum value.
            get { return (FormIndex)index; }
        }

        public int IndexValue
        {
            get { return index; }
        }

        public int OpenLevel
        {
            get { return openLevel; }
        }

        public Vector3 AtkPos
        {
            // Builds a new Vector3 on each call with z fixed at 0; for example, atkPosX 3 and
            // atkPosY -2 give (3, -2, 0).
            get { return new Vector3(atkPosX, atkPosY, 0); }
        }
        public Vector3 DefPos
        {
            get { return new Vector3(defPosX, defPosY, 0); }
        }
    }
}
