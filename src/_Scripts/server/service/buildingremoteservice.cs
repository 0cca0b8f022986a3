/*
 * Wraps nine building requests. Each puts its parameters in declared order into an object array,
 * passes it with its P_ code to SS.Send, and returns the ServerResult as is. Building IDs are
 * passed as long and type or item IDs as int. Four methods take no parameters and send an empty
 * array.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class BuildingRemoteService : RemoteService
    {
        public const int P_Build = 107001;
        public const int P_BuyAutoUpgrade = 107010;
        public const int P_BuyBuildQueue = 107003;
        public const int P_CancelAutoUpgrade = 107007;
        public const int P_Destroy = 107009;
        public const int P_SetAutoUpgrade = 107006;
        public const int P_SpeedUp = 107005;
        public const int P_SpeedUpByGoods = 107008;
        public const int P_Upgrade = 107002;

        public BuildingRemoteService()
        {
        }

        public ServerService.ServerResult Build(long buildingID, int buildingTypeItemID)
        {
            // buildingID is boxed as a long and buildingTypeItemID as an int. The array keeps
            // these exact boxed types, so changing a parameter's type also changes what SS.Send
            // receives.
            object[] args = new object[] { buildingID, buildingTypeItemID };
            return SS.Send(P_Build, args, null, false);
        }

        public ServerService.ServerResult BuyAutoUpgrade()
        {
            object[] args = new object[0];
            return SS.Send(P_BuyAutoUpgrade, args, null, false);
        }

        public ServerService.ServerResult BuyBuildQueue()
        {
            object[] args = new object[0];
            return SS.Send(P_BuyBuildQueue, args, null, false);
        }

        public ServerService.ServerResult CancelAutoUpgrade()
        {
            object[] args = new object[0];
            return SS.Send(P_CancelAutoUpgrade, args, null, false);
        }

        public ServerService.ServerResult Destroy(long buildingID)
        {
            object[] args = new object[] { buildingID };
            return SS.Send(P_Destroy, args, null, false);
        }

        public ServerService.ServerResult SetAutoUpgrade()
        {
            object[] args = new object[0];
            return SS.Send(P_SetAutoUpgrade, args, null, false);
        }

        /// <summary>
        /// SpeedUp takes a general id rather than a buildingID. SpeedUpByGoods puts the same id
        /// first, then adds a CostStuffDTO and an int speed type after it.
        /// </summary>
        public ServerService.ServerResult SpeedUp(long id, int speedUpTypeID)
        {
            object[] args = new object[] { id, speedUpTypeID };
            return SS.Send(P_SpeedUp, args, null, false);
        }

        public ServerService.ServerResult SpeedUpByGoods(long id, CostStuffDTO goodsDTO, int speedType)
        {
            object[] args = new object[] { id, goodsDTO, speedType };
            return SS.Send(P_SpeedUpByGoods, args, null, false);
        }

        public ServerService.ServerResult Upgrade(long buildingID, int upgradeTypeID)
        {
            object[] args = new object[] { buildingID, upgradeTypeID };
            return SS.Send(P_Upgrade, args, null, false);
        }
    }
}
