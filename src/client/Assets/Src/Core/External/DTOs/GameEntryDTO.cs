/*
 * Serializable entry record with an integer id, a name, and integer state and online fields; all
 * are public SerializeField fields, and DTOID returns 0.
 */
using System;
using UnityEngine;
using Assets.Src.SG.System;

namespace Assets.Src.Core.External
{
    [Serializable]
    public class GameEntryDTO: DTO
    {
        [SerializeField]
        public int id;

        [SerializeField]
        public string name;

        [SerializeField]
        public int state;

        [SerializeField]
        public int online;

        public int DTOID
        {
            get
            {
                return 0;
            }
        }
    }
}
