/*
 * Serializable record parsed from JSON that pairs a troop job name with a percent description
 * string.
 */
using System;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MTroop.Domain
{
    [Serializable]
    internal class TroopUnRepair
    {
        [SerializeField] private string troopJob;
        [SerializeField] private string percent;

        public TroopsJob TroopsJob
        {
            // The stored text is converted with ToEnum on every read, not once at load time.
            get { return troopJob.ToEnum<TroopsJob>(); }
        }

        public string PercentDesc
        {
            get { return percent; }
        }
    }
}
