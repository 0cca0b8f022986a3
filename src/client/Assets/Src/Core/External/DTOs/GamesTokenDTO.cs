/*
 * Serializable record of an ip and port, a ticket, an openKey and a serverID, all public
 * SerializeField fields; DTOID returns 0.
 */
using System;
using UnityEngine;
using Assets.Src.SG.System;

namespace Assets.Src.Core.External
{
    [Serializable]
    public class GamesTokenDTO : DTO
    {
        [SerializeField]
        public string ip;

        [SerializeField]
        public int port;

        [SerializeField]
        public string ticket;

        [SerializeField]
        public string openKey;

        [SerializeField]
        public int serverID;

        public int DTOID
        {
            get
            {
                return 0;
            }
        }
    }
}
