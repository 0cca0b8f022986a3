/*
 * One novice pack reward entry. Unity's JsonUtility fills the private serialized fields, so the
 * JSON keys must be alias and num.
 */
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MNovicePacks.Domain
{


    [Serializable]
    class NovicePacksAward
    {
        [SerializeField]
        private string alias;

        [SerializeField]
        private long num;

        public string Alias
        {
            get { return alias; }
        }

        public long Number
        {
            get { return num; }
        }
    }
}
