/*
 * Shop cart summary exposing a read-only total price, with a parameterless constructor and one
 * that accepts a list of demand results.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using FF.Worker;

namespace Assets.Src.SG.M.MShop.Domain
{
    class ShopCarInfo
    {
        int totalPrice;

        public ShopCarInfo()
        {
        }

        public ShopCarInfo(IList<DemandResult> demandResults)
        {
        }

        public int TotalPrice
        {
            get
            {
                return totalPrice;
            }
        }
    }
}
