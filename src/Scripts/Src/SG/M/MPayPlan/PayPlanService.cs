/*
 * Keeps the client's pay plan and paid-back state and runs the server calls for ordering plans and
 * claiming the paid back. DoStart builds one PayPlan per configured ID from the item models and
 * applies the initial game DTO. It then subscribes to pushes that keep plans and the paid back
 * current. Plan changes and successful claims are announced through PayPlanEventGroup;
 * first-pay-plan status comes from the mission service and card reward status from resource
 * counts.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPayPlan.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.Common;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan
{
    /// <summary>
    /// 充值服务(Recharge),该服务处理充值相关服务
    /// </summary>
    class PayPlanService : PushReceiverService
    {
        [Inject(false)]
        private GameDTOHolder jalbeRixDTOHolder;

        [Inject(false)]
        private ItemService mItemService;

        [Inject(false)]
        private PayPlanRemoteService mPPRS;

        [Inject(false)]
        private ResourcesService mResourcesService;

        [Inject(false)]
        private MissionService mMissionService;

        [Inject(false)]
        private AuthService mAuthService;

        [Inject(false)]
        private LoginService mLoginService;

        public PayPlanService() { }

        [Inject(false)]
        private PayPlanEventGroup mPPEG;

        /// <summary>
        /// Stream over the dictionary's values, rebuilt in UpdatePayPlanList; the list queries
        /// filter and sort this stream.
        /// </summary>
        private FF.Common.Stream.Stream<PayPlan> mPayPlans;

        private IDictionary<int, PayPlan> mPayPlanDic;

        private PaidBack mPaidBack;

        /// <summary>
        /// 是否有可领取的返还
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool HasPaidBack()
        {
            return mPaidBack.IsNotNull();
        }

        public PaidBack GetPaidBack()
        {
            return mPaidBack;
        }

        /// <summary>
        /// Gets the pay plan list.
        /// </summary>
        /// <returns><see cref="IList{PayPlan}" /></returns>
        public IList<PayPlan> GetPayPlanList()
        {
            // Orders by ascending Weight, so plans weighted 5, 1 and 3 come out as 1, 3, 5.
            return mPayPlans.Sort((PayPlan a, PayPlan b) => a.Model.Weight - b.Model.Weight).ToList();
        }

        /// <summary>
        /// Gets the pay plan.
        /// </summary>
        /// <param name="itemID">The item ID.</param>
        /// <returns><see cref="PayPlan" /></returns>
        public PayPlan GetPayPlan(int itemID)
        {
            // Uses the dictionary indexer, so an ID that DoStart did not register throws
            // KeyNotFoundException.
            return mPayPlanDic[itemID];
        }

        /// <summary>
        /// 首充计划是否完成
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool HasFinishFirstPayPlan()
        {
            MissionPack mp;
            // If the first pay plan mission pack or its first mission is missing, this reports
            // finished. In the same case HasAccepted below reports false and HasRewarded reports
            // true.
            if (mMissionService.GetMissionPack(SGMissionType.FIRST_PAY_PLAN, out mp))
            {
                Optional<Mission> fm = mp.Missions.GetFirst();
                if (fm.HasValue)
                {
                    return fm.Value.IsFinished;
                }
            }
            return true;
        }

        /// <summary>
        /// 首充计划是否接受
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool HasAcceptedFirstPayPlan()
        {
            MissionPack mp;
            if (mMissionService.GetMissionPack(SGMissionType.FIRST_PAY_PLAN, out mp))
            {
                Optional<Mission> fm = mp.Missions.GetFirst();
                if (fm.HasValue)
                {
                    return fm.Value.IsAccepted;
                }
            }
            return false;
        }

        /// <summary>
        /// 首充计划是否已领奖
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool HasRewardedFirstPayPlan()
        {
            MissionPack mp;
            if (mMissionService.GetMissionPack(SGMissionType.FIRST_PAY_PLAN, out mp))
            {
                Optional<Mission> fm = mp.Missions.GetFirst();
                if (fm.HasValue)
                {
                    return fm.Value.IsRewarded;
                }
            }
            return true;
        }

        public bool HasPermanent()
        {
            // Takes the first plan that is a permanent card and treats any purchase count above
            // zero as owned; HasMonth does the same for time-limited cards.
            return mPayPlans.Filter(i => i.Model.PayPlanType == PayPlanType.CARD && i.Model.CardType == CardType.PERMANENT).GetFirst().Value.Times > 0;
        }

        public bool HasMonth()
        {
            return mPayPlans.Filter(i => i.Model.PayPlanType == PayPlanType.CARD && i.Model.CardType == CardType.TIMELINESS).GetFirst().Value.Times > 0;
        }

        public bool HasRewardPermanent()
        {
            // True when the stored count of permanent card reward times is zero or below; the
            // month variant reads its own resource.
            return mResourcesService.GetResourceNum(ResourcesType.PERM_CARD_REW_TIMES) <= 0;
        }

        public bool HasRewardMonth()
        {
            return mResourcesService.GetResourceNum(ResourcesType.MONTH_CARD_REW_TIMES) <= 0;
        }

        public void Order(int payPlanID)
        {
            // Starts the coroutine as a job and returns at once; the outcome arrives later.
            DoOrder(payPlanID).RunAsJob();
        }

        private IEnumerator<Yieldable> DoOrder(int payPlanID)
        {
            ServerResult result = mPPRS.Order(payPlanID);
            // Waits for the server reply before checking Succeed; a failed order ends the job with
            // no further action.
            yield return result;
            if (result.Succeed)
            {
                PayPlanOrderDTO dto = result.Response.GetBody<PayPlanOrderDTO>();
                PayPlanOrder o = PayPlanOrder.ForDTO(dto);
                // Passes the order built from the server's response to the auth service, which
                // carries out the payment.
                mAuthService.Pay(o);
            }
        }

        protected override IEnumerator<Yieldable> DoStart()
        {
            mPayPlanDic = new Dictionary<int, PayPlan>();
            IList<int> payPlanIDs = jalbeRixDTOHolder.GameDTO.payPlanIDs;
            // Creates a plan for each configured ID; Dictionary.Add throws ArgumentException if
            // the list holds an ID twice.
            if (payPlanIDs.IsNotBlank())
            {
                foreach (int id in payPlanIDs)
                {
                    PayPlanModel model = mItemService.GetItemModel<PayPlanModel>(id);
                    mPayPlanDic.Add(id, new PayPlan(model));
                }
            }
            PayPlanListDTO dto = jalbeRixDTOHolder.GameDTO.payPlanList;
            // Must follow the dictionary build above, because the update looks up every DTO by its
            // item ID.
            UpdatePayPlanList(dto);
            PaidBackDTO pbDto = jalbeRixDTOHolder.GameDTO.paidBack;
            UpdatePaidBack(pbDto);

            // Push handlers are added only after the initial state is applied, so a push always
            // finds the dictionary filled.
            AddOnPush<PayPlanDTO>(OnPushPayPlanDTO);
            AddOnPush<PaidBackDTO>(OnPushPaidBackDTO);
            yield break;
        }

        protected override void DoStop()
        {
        }

        private void UpdatePayPlanList(PayPlanListDTO dto)
        {
            if (dto.IsNotNull() && dto.payPlanList.IsNotNull())
            {
                dto.payPlanList.Stream().ForEach(i => GetPayPlan(i.itemID).Inner.UpdatePayPlan(i));
            }
            // Reassigned even when the DTO or its list is null, so mPayPlans is set once DoStart
            // has run.
            mPayPlans = mPayPlanDic.Values.Stream();
        }

        private void UpdatePaidBack(PaidBackDTO dto)
        {
            // Clearing first means a null DTO removes any pending paid back.
            mPaidBack = null;
            if (dto.IsNotNull())
            {
                mPaidBack = new PaidBack(dto);
                mPaidBack.SetAward(mItemService.CreateAwardList(dto.awards));
            }
        }

        private void OnPushPayPlanDTO(PayPlanDTO dto)
        {
            GetPayPlan(dto.itemID).Inner.UpdatePayPlan(dto);
            // Fires only after the plan has taken in the pushed values, so handlers read the new
            // state.
            mPPEG.onPayPlanChanged.Trigger(this);
        }

        private void OnPushPaidBackDTO(PaidBackDTO dto)
        {
            UpdatePaidBack(dto);
        }

        public void ReceivePaidBack()
        {
            DoReceivePaidBack().RunAsJob();
        }

        private IEnumerator<Yieldable> DoReceivePaidBack()
        {
            ServerResult result = mPPRS.ReceivePaidBack();
            yield return result;
            if (result.Succeed)
            {
                // Clearing before the event makes HasPaidBack false for handlers such as
                // PaidBackPresenter, which hides the reward button.
                mPaidBack = null;
                mPPEG.onReceivePaidBackSucc.Trigger(this);
            }
        }
    }
}
