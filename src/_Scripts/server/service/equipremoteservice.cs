/*
 * Wraps six equipment requests. Each boxes its parameters in declared order into an object array
 * and returns what SS.Send gives back for its P_ code. Most of them identify the equipment by a
 * long equipID. Decompose takes a DecomposeGoodsListDTO instead, and Strengthen sends a
 * CostStuffListDTO after the ID.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class EquipRemoteService : RemoteService
    {
        public const int P_Compose = 105705;
        public const int P_Decompose = 105706;
        public const int P_PutOn = 105701;
        public const int P_Strengthen = 105703;
        public const int P_TakeOff = 105702;
        public const int P_UpgradeStar = 105704;

        public EquipRemoteService()
        {
        }

        /// <summary>
        /// Unlike the other equipment methods, this one takes equipID as an int, so the array holds
        /// a boxed int rather than a long.
        /// </summary>
        public ServerService.ServerResult Compose(int equipID)
        {
            object[] args = new object[] { equipID };
            return SS.Send(P_Compose, args, null, false);
        }

        public ServerService.ServerResult Decompose(DecomposeGoodsListDTO equipList)
        {
            object[] args = new object[] { equipList };
            return SS.Send(P_Decompose, args, null, false);
        }

        public ServerService.ServerResult PutOn(long equipID)
        {
            object[] args = new object[] { equipID };
            return SS.Send(P_PutOn, args, null, false);
        }

        public ServerService.ServerResult Strengthen(long equipID, CostStuffListDTO costGoodsList)
        {
            object[] args = new object[] { equipID, costGoodsList };
            return SS.Send(P_Strengthen, args, null, false);
        }

        public ServerService.ServerResult TakeOff(long equipID, int armStoreID)
        {
            object[] args = new object[] { equipID, armStoreID };
            return SS.Send(P_TakeOff, args, null, false);
        }

        /// <summary>
        /// The secure flag is boxed as a bool in the second position, after the long equipID.
        /// </summary>
        public ServerService.ServerResult UpgradeStar(long equipID, bool secure)
        {
            object[] args = new object[] { equipID, secure };
            return SS.Send(P_UpgradeStar, args, null, false);
        }
    }
}
