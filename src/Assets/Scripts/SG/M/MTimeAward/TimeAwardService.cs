/*
 * Tracks timed award items, grouped by TimeAwardType, and raises onTimeAwardChanged when their
 * triggers change state. Items and their triggers are built once at start, and a listener on
 * system time updates is added after one yield. Two flags control when a change may be raised.
 * RequestClockTreasure sets both. ResponseRequestClockTreasure sets the ignore flag again, and
 * IsRequestAwardTimeTrigger clears it, possibly raising the event itself for a ResponseClktRwd
 * command. While the ignore flag is set, time updates raise nothing. Once it clears, the next
 * trigger state change raises one event and clears the changed flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Net.Client.Command;
using Assets.Src.SG.M.MTimeAward.Domain;
using Assets.Src.SG.M.MTimeAward.Transition;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using FF.Worker;
using Strict;
using UnityEngine;

namespace Assets.Src.SG.M.MTimeAward
{
    class TimeAwardService : Service
    {
        [Inject]
        private ICommandTransiter mCommandTransiter;
        [Inject(false)]
        private TimeAwardEventGroup mEventGroup;
        [Inject(false)]
        private SystemEventGroup mSystemEventGroup;

        /// <summary>
        /// Items grouped by TimeAwardType, built once in StartCoroutine. The Has and
        /// GetClockTreasureTime members read only the first item of each list.
        /// </summary>
        private IDictionary<TimeAwardType, IList<TimeAwardItem>> mTimeAwardItems;
        //计时器需要动态改变时,用此标记
        private bool mIsTimeTriggerChanged;
        
        //请求奖励开始时间标记
        private bool mIgnoreTimeTriggerCheck;
        //请求奖励开始后,无法再次请求奖励
        private bool mIsRequestingAward;


        /// <summary>
        /// The item map is only built when it is still null. The listener is added after one yield,
        /// so time updates cannot reach an uninitialised map.
        /// </summary>
        protected override IEnumerator<Yieldable> StartCoroutine()
        {
            if (mTimeAwardItems == null)
            {
                mTimeAwardItems = new Dictionary<TimeAwardType, IList<TimeAwardItem>>();
                this.GetItemModels<TimeAwardItemModel>(SGItemType.TIME_AWARD_ITEM)
                    .Stream().ForEach(model =>
                    {
                        RegisterAction(model, ref mTimeAwardItems);
                    });
            }


            yield return null;
            mSystemEventGroup.onSystemTimeUpdated.AddListener(OnSystemTimeUpdated);
        }

        protected override void StopService()
        {
            mSystemEventGroup.onSystemTimeUpdated.RemoveListener(OnSystemTimeUpdated);
        }

        /// <summary>
        /// Checks every item, but only while a change is pending and not being ignored. The first
        /// item whose opening state changed clears the pending flag, so at most one event is sent
        /// per update.
        /// </summary>
        void OnSystemTimeUpdated()
        {
            mTimeAwardItems.Stream().FlapMap(pair => pair.Value).ForEach(item =>
                {
                    // 如果可以请求才监听
                    if (mIsTimeTriggerChanged && !mIgnoreTimeTriggerCheck)
                    {
                        if (item.TimeTrigger.IsOpeningStateChanged())
                        {
                            mIsTimeTriggerChanged = false;
                            SendEvent(mEventGroup.onTimeAwardChanged);
                        }
                    }

                });
        }


        /// <summary>
        /// 是否是请求奖励触发器
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="args"></param>
        public void IsRequestAwardTimeTrigger(string eventName, params object[] args)
        {
            // Does nothing unless a request or response has set the ignore flag; it always clears
            // that flag once it has run.
            if(mIgnoreTimeTriggerCheck)
            {
                //计时器变化时还没有执行到请求奖励的计时器监听处理,需要重新再来一遍
                if (mIsTimeTriggerChanged && "ResponseClktRwd".Equals(eventName))
                {
                    // A ResponseClktRwd command carrying either ON_CLOCK or ONLINE data raises the
                    // change event at once, instead of waiting for the next time update.
                    if (((ResponseClktRwdCommand) args[0]).getType((int) TimeAwardType.ON_CLOCK) != null)
                    {
                        mIsTimeTriggerChanged = false;
                        SendEvent(mEventGroup.onTimeAwardChanged);
                    }
                    else if (((ResponseClktRwdCommand) args[0]).getType((int) TimeAwardType.ONLINE) != null)
                    {
                        mIsTimeTriggerChanged = false;
                        SendEvent(mEventGroup.onTimeAwardChanged);
                    }
                }

                mIgnoreTimeTriggerCheck = false;


            }

        }

        /// <summary>
        /// 响应请求
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="args"></param>
        public void ResponseRequestClockTreasure(string eventName, params object[] args)
        {
            //本次请求完成
            mIsRequestingAward = false;
            mIgnoreTimeTriggerCheck = true;
        }

        /// <summary>
        /// False when the CLOCK_TREASURE system is not open for the player or no ONLINE item
        /// exists; otherwise it reflects the first ONLINE item's trigger.
        /// </summary>
        public bool HasOnlineTimeAward
        {
            get
            {
                if (!mSystemEventGroup.CheckPlayerSystemOpen(PlayerSystemType.CLOCK_TREASURE))
                {
                   return false;
                }
                IList<TimeAwardItem> items;
                return mTimeAwardItems.TryGetValue(TimeAwardType.ONLINE, out items) ? items[0].TimeTrigger.IsOpening() : false;
            }
        }

        public bool HasClockTimeAward
        {
            get
            {
                if (!mSystemEventGroup.CheckPlayerSystemOpen(PlayerSystemType.CLOCK_TREASURE))
                {
                   return false;
                }
                IList<TimeAwardItem> items;
                return mTimeAwardItems.TryGetValue(TimeAwardType.ON_CLOCK, out items) ? items[0].TimeTrigger.IsOpening() : false;
            }
        }
        /// <summary>
        /// Returns the remaining seconds while the ON_CLOCK trigger is started. Once it has ended,
        /// it returns elapsed minus cycle seconds, so 100 elapsed with a 60-second cycle gives 40.
        /// In other states, or with no ON_CLOCK item, it returns 0.
        /// </summary>
        public int GetClockTreasureTime()
        {
            IList<TimeAwardItem> timeTrigger;
            if (mTimeAwardItems.TryGetValue(TimeAwardType.ON_CLOCK, out timeTrigger))
            {
                var tigger = timeTrigger[0].TimeTrigger;
                if (tigger.IsStarted)
                {
                    return tigger.RemainSeconds;
                }
                if (tigger.IsEnded)
                {
                    return (int)tigger.ElapseSeconds - tigger.CycleSeconds;
                }
                
            }
            return 0;
        }

        /// <summary>
        /// Creates a list the first time a type appears and appends later items of that type,
        /// keeping config order. The trigger reads the current time from SystemService and receives
        /// the new item's still-unset TimeTrigger.
        /// </summary>
        void RegisterAction(TimeAwardItemModel model, ref IDictionary<TimeAwardType, IList<TimeAwardItem>> collection)
        {
            TimeAwardType type = model.Type.ToEnum<TimeAwardType>();
            TimeAwardItem item;
            if (!collection.ContainsKey(type))
            {
                var list = new List<TimeAwardItem>();
                collection.Add(type, list);

                item = new TimeAwardItem(model);
                list.Add(item);
            }
            else
            {
                item = new TimeAwardItem(model);
                collection[type].Add(item);
            }
            item.TimeTrigger = model.SetupTrigger(() => this.Logic<SystemService>().DateTimeNow, item.TimeTrigger);
        }

        /// <summary>
        /// 请求挂机宝箱奖励
        /// </summary>
        public void RequestClockTreasure()
        {
            // Both flags are set before the request goes out, so time updates are suppressed until
            // IsRequestAwardTimeTrigger clears the ignore flag. The pending change then gets
            // reported.
            mIgnoreTimeTriggerCheck = true;
            mIsTimeTriggerChanged = true;
            this.Request<RequestClktRwdCommand>();
        }


        void ShowError(object message, params object[] args)
        {
            this.Error(message, args);
        }
    }
}
