/*
 * Drives the popup where the player picks how many of one goods item to produce. It loads the
 * goods and the action result, then polls the slider every 0.1 s through a chain of jobs. Each
 * time the value changes, it updates the total-time text and the result's times. Produce sends the
 * slider's current count to the production service.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Common;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MManufacture;
using Assets.Src.SG.M.MManufacture.Visual;

namespace Assets.Src.SG.M.MManufacture.View
{
	internal class ManufactureProducePresenter : Presenter
	{
		#region injection
       [Inject(false)]
       private ManufactureProduceVD mViewData = null;
       
       [Inject(false)]
       private ProductionService mProductionService = null;
       
       [Inject(false)]
       private ManufactureService mManufactureService = null;
       
       [Inject(false)]
       private PackagesService mPackagesService = null;
       #endregion
		
		private int mProducerItemID;
		private int mProductItemID;
		private int mLastValue;
		
		private ActionResult mResult;
		private Goods mGoods;
		private string mDesc;
		
		public override void OnViewLoad (params object[] args)
		{
			mProducerItemID = (int)args [0];
			mProductItemID = (int)args [1];
			mResult = (ActionResult)args [2];
			
			// Starts from the catalogue entry and switches to the packages instance when the item
			// is owned, so the popup shows the owned state.
			mGoods = mManufactureService.GetProducibleGoods(mProductItemID);
			if (mPackagesService.HasGoods(mProductItemID))
			{
				mGoods = mPackagesService.GetGoods(mProductItemID);
			}
			mDesc = (string)Local.Ins["MANUFACTURE_PRODUCE_TOTAL_TIME_DESC"];
			mViewData.UpdataProduceData (mGoods, mResult);
		}
       
       public override void OnViewActivated()
       {
           // Only the latest job in the chain is stored in job, so cancelling it on deactivate
           // stops the polling.
           job = UpdateSlider().RunAsJob();
       }
       
       public override void OnViewDeactivate()
       {
           job.Cancel ();
           job = null;
       }
       
       private Job job = null;
       
       private IEnumerator<Yieldable> UpdateSlider()
       {
			var currValue = (int)(float)mViewData.SliderViewData.CurrValue;
           // mLastValue starts at 0, so an initial slider value of 1 triggers the first update;
           // after that, work happens only when the value moves.
           if (mLastValue != currValue)
           {
               mLastValue = currValue;
               // For example, a ProduceTime of 60 with the slider at 3 gives 180, which is
               // formatted into days, hours, minutes and seconds.
               var time = mGoods.Model.ProduceTime * currValue;
               var timeDesc = time.FormatTimeSpan (false, "d", "h", "m", "s");
               var desc = mDesc.Formatx (timeDesc, currValue);
               mViewData.SliderDesc.Value = desc;
               
               mResult.SetTimes(currValue);
               mViewData.ActionResultViewData.Update (mResult);
           }
           
           yield return Jobs.WaitSecond(0.1f, true);
           
           // Each run schedules a fresh job after its wait, which makes the poll loop; the field
           // is replaced each time.
           job = UpdateSlider().RunAsJob();
       }

       public void Produce()
       {
			// Reads the slider when the call is made, so the count sent may differ from the last
			// value the poll saw.
			var produceGoodsNum = (int)(float)mViewData.SliderViewData.CurrValue;
           mProductionService.Produce(mProducerItemID, mProductItemID, produceGoodsNum);
       }
	}
}
