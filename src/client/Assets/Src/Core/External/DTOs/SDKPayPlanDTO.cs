/*
 * Serializable record of serverID, pf, account, userID and payPlan; Int32, Int64 and String are
 * the same types as int, long and string, and DTOID returns 0.
 */
using Assets.Src.SG.System;
using System;
using UnityEngine;

namespace Assets.Src.Core.External
{
    [Serializable]
    public class SDKPayPlanDTO : DTO
    {
        [SerializeField]
        public Int32 serverID;
        [SerializeField]
        public String pf;
        [SerializeField]
        public String account;
        [SerializeField]
        public Int64 userID;
        [SerializeField]
        public Int32 payPlan;

        public int DTOID
        {
            get
            {
                return 0;
            }
        }
    }
}
