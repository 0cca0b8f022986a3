/*
 * Drives the barracks produce dialog: on load it reads the producer, product soldier, action
 * result and transform flag from the view arguments and fills the shared ProduceViewData,
 * including a default batch count. While the view is active, a self-rescheduling job polls the
 * slider every 0.1 seconds and refreshes the total-time text and the cost result whenever the
 * value changes. Per-unit time is the producer's final produce or transform capacity, rounded up
 * to a whole thousand. Produce submits the current slider value to the production service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.Capacity;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Produce;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksProducePresenter : Presenter
  {
    [Inject(false)]
    private ProduceViewData mViewData;

    [Inject(false)]
    private ProductionService mProductionService;

    [Inject(false)]
    private BarracksService mBarracksService;

    const string GUIDE_PRODUCE_COUNT = "GUIDE_PRODUCE_COUNT";

    /// <summary>
    /// Last slider value handled by UpdateSlider; it starts at 0, so the first poll refreshes
    /// whenever the slider is non-zero.
    /// </summary>
    private int mLastValue;
    private int mProducerItemID;
    private int mProductItemID;
    private Soldier mSoldier;
    private ActionResult mResult;
    private bool mIsTransform;
    private string mDesc;

    public BarracksProducePresenter()
    {
    }

    #region Override
    /// <summary>
    /// The argument order is fixed: producer item ID, product item ID, ActionResult, transform
    /// flag. A different type at any slot makes its cast throw.
    /// </summary>
    public override void OnViewLoad(object[] args)
    {
      mProducerItemID = (int)args[0];
      mProductItemID = (int)args[1];
      mResult = (ActionResult)args[2];
      mIsTransform = (bool)args[3];

      mSoldier = mBarracksService.GetSoldier(mProductItemID);
      // Each '|'-separated piece of the localized list is parsed as JSON into a capacity entry,
      // and each entry is shown against this soldier.
      mViewData.BasicCapacityList.RefreshDataList<AttrData>
      (
        "BARRACKS_SOLDIER_BASIC_CAPACITY_LIST"
        .GetLan()
        .Split('|')
        .Stream()
        .Map(JsonUtility.FromJson<SimpleAttrData>)
        .Map(i => (AttrData)i)
        .ToList(),
        (vd, capacity) => vd.UpdateCapacity(capacity, mSoldier)
      );

      mViewData.ItemID.Value = mSoldier.ItemID;
      mViewData.IconName.Value = mSoldier.ItemID.ToString();
      mViewData.Title.Value = (String)Local.Ins["BARRACKS_PRODUCE_TITLE"];
      mViewData.Name.Value = mSoldier.Name.FormatColor(Qualitys.GetColor(mSoldier.Quality));
      mViewData.OwnNumDesc.Value = string.Format((String)Local.Ins["BARRACKS_OWN_NUM"], mSoldier.Number);

      // GetProduceTime runs even in transform mode; its value is then replaced by the transform
      // time.
      long time = GetProduceTime();
      if (mIsTransform)
      {
        time = GetTransTime();
      }

      mViewData.TimeDesc.Value = time.FormatTimeSpan();

      //配置最大值
      mResult.FilterIn(SGDemandType.COST_DEMAND_GE);

      // The default count is the result's MaxValue clamped to [1, MaxOutput]. MaxValue 0 with
      // MaxOutput 50 gives 1, and MaxValue 80 gives 50.
      int outValue = mSoldier.Model.MaxOutput;
      int outp = (int)Mathf.Min(Mathf.Max(mResult.MaxValue, 1), outValue);
      mViewData.CurrProduceNum.Value = outp;

      mResult.SetTimes(mViewData.CurrProduceNum);
      mViewData.CanProduce.Value = mResult.Satisfied;
      mViewData.ActionResultViewData.Update(mResult);

      mViewData.SliderViewData.Update(mViewData.CurrProduceNum, outp);
      mViewData.SliderDesc.Value = string.Format((String)Local.Ins["BARRACKS_PRODUCE_TOTAL_TIME_DESC"], (time * mViewData.CurrProduceNum).FormatTimeSpan(), mViewData.CurrProduceNum);
      // The raw template is kept so UpdateSlider can reformat it with new totals.
      mDesc = (String)Local.Ins["BARRACKS_PRODUCE_TOTAL_TIME_DESC"];
    }

    /// <summary>
    /// Holds the most recent polling job. UpdateSlider reassigns it on every cycle, so Cancel stops
    /// the live one.
    /// </summary>
    Job job;
    public override void OnViewActivated()
    {
      job = UpdateSlider().RunAsJob();
    }

    public override void OnViewDeactivate()
    {
      job.Cancel();
    }
    #endregion

    /// <summary>
    /// Runs a single poll, waits 0.1 seconds, then starts a fresh copy of itself as a new job
    /// instead of looping.
    /// </summary>
    IEnumerator<Yieldable> UpdateSlider()
    {
      int outValue = (int)mViewData.SliderViewData.CurrValue;
      if (mLastValue != outValue)
      {
        mLastValue = outValue;
        long time = GetProduceTime();
        if (mIsTransform)
        {
          time = GetTransTime();
        }
        var descValue = mDesc.Formatx((time * outValue).FormatTimeSpan(), outValue);
        mViewData.SliderDesc.Value = descValue;
        // The cost result is rescaled to the chosen count before the view is updated, so the shown
        // costs match the slider.
        mResult.SetTimes(outValue);
        mViewData.ActionResultViewData.Update(mResult);
      }

      yield return Jobs.WaitSecond(0.1f);

      job = UpdateSlider().RunAsJob();
    }

    /// <summary>
    /// Rounds the producer's final soldier produce time up to the next multiple of 1000. For
    /// example, 7250 becomes 8250, minus 250, giving 8000. An exact multiple is returned unchanged.
    /// </summary>
    long GetProduceTime()
    {
      var protime = mProductionService.GetProducer(mProducerItemID).GetFinalCapacity(CapacityType.SOLDIER_PRD_TIME, (int)mSoldier.BasicProduceTime);
      if (protime % 1000 > 0)
      {
        protime = protime + 1000;
        return protime - protime % 1000;//5001 => 6000
      }
      else
      {
        return protime;//5000
      }
    }

    /// <summary>
    /// Same round-up to a multiple of 1000 as GetProduceTime, applied to the transform-time
    /// capacity.
    /// </summary>
    long GetTransTime()
    {
      var transTime = mProductionService.GetProducer(mProducerItemID).GetFinalCapacity(CapacityType.SOLDIER_TRANS_TIME, (int)mSoldier.BasicTransTime);
      if (transTime % 1000 > 0)
      {
        transTime = transTime + 1000;
        return transTime - transTime % 1000;
      }
      else
      {
        return transTime;
      }
    }

    /// <summary>
    /// Uses the slider's current value rather than CurrProduceNum, so the count reflects any user
    /// change since load.
    /// </summary>
    public void Produce()
    {
      int outValue = (int)mViewData.SliderViewData.CurrValue;
      mProductionService.Produce(mProducerItemID, mProductItemID, outValue);
    }

    public void OpenSoldierInfo(int itemID)
    {
      ViewFacade.OpenBarracksSoldierInfo(itemID);
    }

    public void OpenCommonTips(int itemID)
    {
      ViewFacade.OpenCommonTips(itemID, 0);
    }
  }
}
