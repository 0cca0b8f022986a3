/*
 * Serializable record holding token identifiers, a user name, a new-user flag, a pay path and
 * client version and URL fields, all public with SerializeField; DTOID always returns 0.
 */
using Assets.Src.SG.System;
using System;
using UnityEngine;

namespace Assets.Src.Core.External
{
    [Serializable]
    public class PFTokenDTO : DTO
    {
        [SerializeField]
        public long tokenID;
        [SerializeField]
        public string openID;
        [SerializeField]
        public string pf;
        [SerializeField]
        public string token;
        [SerializeField]    
        public string payPath;
        [SerializeField]
        public string userName;
        [SerializeField]
        public bool newUser;
        [SerializeField]
        public string clientVer;
        [SerializeField]
        public string clientUrl;

        public int DTOID
        {
            get
            {
                return 0;
            }
        }
    }
}
