/*
 * Serializable DTO carrying a single string field, param; DTOID returns 0.
 */
using Assets.Src.SG.System;
using System;
using UnityEngine;

namespace Assets.Src.Core.External
{
    [Serializable]
    public class BuyGoodsDTO : DTO
    {

        [SerializeField]
        public string param;

        public int DTOID
        {
            get { return 0; }
        }

    }
}
