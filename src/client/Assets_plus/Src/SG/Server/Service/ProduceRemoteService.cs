/*
 * Client wrappers for producer requests. Each method packs its parameters into an object array in
 * the order they are listed and passes that array, with one of the P_ codes, to SS.Send. The
 * ServerResult comes back unchanged. No method here checks its arguments or the result, so
 * validation and error handling fall to callers.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// ProduceRemoteService
    /// </summary>
    public class ProduceRemoteService : RemoteService
    {
        /// <summary>
        /// Each constant is used only by the method whose name follows the P_ prefix; editing a
        /// value changes the code passed to Send for that method.
        /// </summary>
        public const int P_Cancel = 107503;
		public const int P_Output = 107506;
		public const int P_OutputAllUntil = 107504;
		public const int P_Produce = 107501;
		public const int P_SpeedUp = 107502;
		public const int P_SpeedUpByGoods = 107505;
    
		
		/// <summary>
		/// 取消损伤兵生产任务
		/// </summary>
		/// <param name="producerItemID">兵营ID</param>
		/// <param name="taskID">任务ID</param>
		public ServerResult Cancel(int producerItemID, long taskID)
		{
			// Array order is positional: producerItemID goes first, then taskID, which stays boxed
			// as a long.
			object[] args = new object[2] { producerItemID, taskID };
			return this.SS.Send(P_Cancel, args);
		}
		
		/// <summary>
		/// 产出一个损伤兵
		/// </summary>
		/// <param name="producerItemID">兵营ID</param>
		public ServerResult Output(int producerItemID)
		{
			object[] args = new object[1] { producerItemID };
			return this.SS.Send(P_Output, args);
		}
		
		/// <summary>
		/// 产出所有完成任务，并返回所有在产信息
		/// </summary>
		public ServerResult OutputAllUntil()
		{
			// An empty array, not null, is passed when a request takes no arguments.
			object[] args = new object[0];
			return this.SS.Send(P_OutputAllUntil, args);
		}
		
		/// <summary>
		/// 提交损伤兵生产任务
		/// </summary>
		/// <param name="producerItemID">兵营ID</param>
		/// <param name="productID">兵ID</param>
		/// <param name="number">需要生产的数目</param>
		public ServerResult Produce(int producerItemID, int productID, int number)
		{
			object[] args = new object[3] { producerItemID, productID, number };
			return this.SS.Send(P_Produce, args);
		}
		
		/// <summary>
		/// 对指定兵营的损伤兵生产任务使用指定的舞狮加速
		/// </summary>
		/// <param name="producerItemID">兵营ID</param>
		/// <param name="speedTypeID">舞狮类型ID</param>
		public ServerResult SpeedUp(int producerItemID, int speedTypeID)
		{
			object[] args = new object[2] { producerItemID, speedTypeID };
			return this.SS.Send(P_SpeedUp, args);
		}
		
		/// <summary>
		/// 金币补充资源
		/// </summary>
		/// <param name="producerItemID">兵营ID</param>
		/// <param name="goodsDTO">材料信息</param>
		/// <param name="speedType">加速类型</param>
		public ServerResult SpeedUpByGoods(int producerItemID, Assets.Src.SG.Server.DTO.CostStuffDTO goodsDTO, int speedType)
		{
			// goodsDTO goes into the array as the middle element, between the two ints, unlike the
			// other methods here, which pass only numbers.
			object[] args = new object[3] { producerItemID, goodsDTO, speedType };
			return this.SS.Send(P_SpeedUpByGoods, args);
		}
    }
}
