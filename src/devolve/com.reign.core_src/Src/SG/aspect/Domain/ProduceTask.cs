/*
 * Client-side model of one production task. ForProduceTaskDTO builds it from server DTOs and wraps
 * a production TimeTrigger, whose timing and progress the task exposes. Between server updates,
 * UpdateNumber advances a locally counted completed number from the trigger's total progress. The
 * internal Update clears that local count whenever a new task DTO arrives. Cancel stops the
 * trigger and blocks further local counting, and OnRemoved removes the trigger.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Domain;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MProduction.Domain
{
    /// <summary>
    /// 生产任务
    /// </summary>
    public class ProduceTask : ProduceTask_internal
    {
        private long mID;
        private int mProducerItemID;

        private int mNumnber;      // 完成数量
        private int mLocalNumber;  // 本地更新的完成数量
        private int mTotalNumber;

        private TimeTrigger mTimeTrigger; // 生产时间触发器

        private IList<Product> mProducts;

        /// <summary>
        /// Set only when the factory receives a time trigger DTO. While it is false, UpdateNumber
        /// never counts.
        /// </summary>
        private bool mInProduction;  // 在生产中

        private bool mCanceled;       // 已取消

        /// <summary>
        /// Private, so instances come only from ForProduceTaskDTO.
        /// </summary>
        private ProduceTask()
        {

        }

        public long ID
        {
            get
            {
                return mID;
            }
        }

        public int ProducerItemID
        {
            get
            { 
                return mProducerItemID;
            }
        }

        /// <summary>
        /// Indexes the first product directly, so it throws when the product list is empty.
        /// </summary>
        public Product FirstProduct
        {
            get
            {
                return mProducts[0];
            }
        }

        public IList<Product> Products
        {
            get
            {
                return mProducts;
            }
        }
		
        public int TotalNumber
        {
            get
            {
                return mTotalNumber;
            }
        }

        /// <summary>
        /// Server-confirmed count plus the locally predicted count. For example, 3 from the server
        /// and 2 counted locally gives 5.
        /// </summary>
        public int Number
        {
            get
            {
                return mNumnber + mLocalNumber;
            }
        }

        public int LocalNumber
        {
            get
            {
                return mLocalNumber;
            }
        }

        public long CurrRemain // 当前剩余时间
        {
            get 
            {
                return mTimeTrigger.CurrRemain;
            } 
        }

        public long TotalRemain //  获取总剩余时间
        {
            get
            {
                return mTimeTrigger.TotalRemain;
            }
        }

        /// <summary>
        /// These timing and progress values read straight from the trigger, which the factory
        /// assigns in both of its branches.
        /// </summary>
        public long CurrDuration
        {
            get
            {
                return mTimeTrigger.CurrDuration;
            }
        }

        public long TotalDuration
        {
            get
            {
                return mTimeTrigger.TotalDuration;
            }
        }

        public float CurrSchedule // 当前进度
        {
            get 
            {
                return mTimeTrigger.CurrSchedule;
            } 
        }

        public float TotalSchedule // 总进度
        {
            get 
            {
                return mTimeTrigger.TotalSchedule;
            } 
        }

        public bool InProduction
        {
            get
            {
                return mInProduction;
            }
        }

        public bool Cancled
        {
            get
            {
                return mCanceled;
            }
        }

        public bool Completed
        {
            get
            {
                return mTimeTrigger.Completed;
            }
        }
        
        public TimeTrigger TimeTrigger
        {
            get
            {
                return mTimeTrigger;
            }
        }
		
        /// <summary>
        /// producerItemID comes from the caller, not the DTO. A non-null timeTriggerDTO marks the
        /// task as producing. Otherwise an empty production trigger is created and InProduction
        /// stays false.
        /// </summary>
        public static ProduceTask ForProduceTaskDTO(int producerItemID, ProduceTaskDTO dto,
            TimeTriggerDTO timeTriggerDTO = null)
        {
            var ret = new ProduceTask();
            ret.mID = dto.id;
            ret.mProducerItemID = producerItemID;
            ret.mNumnber = dto.number;
            ret.mTotalNumber = dto.totalNumber;
            ret.mProducts = dto.products.MapToList(Product.ForProductDTO);
            if(timeTriggerDTO.IsNotNull())
            {
                ret.mTimeTrigger = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.PRODUCTION, timeTriggerDTO);
                ret.mInProduction = true;
            }
            else
            {
                ret.mTimeTrigger = TimeTrigger.ForEmpty(TimeTriggerType.PRODUCTION);
            }
            // The trigger's Data points back at this task, so code holding the trigger can reach
            // the task.
            ret.mTimeTrigger.Data = ret;
            
            return ret;
        }

        /// <summary>
        /// Stops the trigger and marks the task canceled, after which UpdateNumber returns 0. The
        /// counts are left as they were.
        /// </summary>
        public void Cancel()
        {
            mTimeTrigger.Stop();
            mCanceled = true;
        }

        /// <summary>
        /// 更新任务数量
        /// 返回本次前端更新完成的数量
        /// </summary>
        public int UpdateNumber()
        {
            // Idle or canceled tasks never advance.
            if ((!mInProduction) || mCanceled) return 0;

            // Expected count from total progress, truncated toward zero. With 10 total and
            // TotalSchedule 0.45, Lerp gives 4.5 and the cast gives 4. Mathf.Lerp clamps progress
            // to 0..1, so the result stays within 0 and the total.
            var serverNum = (int) Mathf.Lerp(0, mTotalNumber, TotalSchedule);

            // Only forward moves are applied, so the count never goes down locally. With an
            // expected 4 and Number 2, the delta 2 is added to the local count and returned; if
            // Number is already 4 or more, nothing changes and 0 is returned.
            var delta = serverNum - Number;
            if (delta > 0)
            {
                mLocalNumber += delta;
                return delta;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 是否有此物品
        /// </summary>
		public bool HasProduct(int itemID)
		{
		    // True when some product's ItemID equals itemID, that is, when SearchIndex does not
		    // give -1.
		    return !(mProducts.SearchIndex(item => item.ItemID == itemID) == -1);
		}

        /// <summary>
        /// Takes the server's count and total and zeroes the local prediction, so Number again
        /// equals the server value until the next UpdateNumber.
        /// </summary>
        private void UpdateTask(ProduceTaskDTO taskDTO)
        {
            mNumnber = taskDTO.number;
            mLocalNumber = 0;
            mTotalNumber = taskDTO.totalNumber;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through ProduceTask_internal. The
        /// trigger is refreshed first, and a null time trigger DTO resets it with four zeros. A
        /// null task DTO leaves the counts untouched. mInProduction is not changed here.
        /// </summary>
        void ProduceTask_internal.Update(ProduceTaskDTO taskDTO, TimeTriggerDTO ttDTO)
        {
            if (ttDTO.IsNotNull())
            {
                mTimeTrigger.Update(ttDTO);
            }
            else
            {
                mTimeTrigger.Update(0, 0, 0, 0);
            }
            if (taskDTO.IsNotNull())
            {
                UpdateTask(taskDTO);
            }
        }

        /// <summary>
        /// Removes the trigger; the task's own counts and products stay as they were.
        /// </summary>
        void ProduceTask_internal.OnRemoved()
        {
            mTimeTrigger.Remove();
        }
    }
}
