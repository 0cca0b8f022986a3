/*
 * Keeps a registry of time triggers keyed by generated integer IDs and steps every live one from a
 * looper registered with LoopService. Removal is deferred: RemoveTimeTrigger only marks a trigger,
 * and the next Loop pass drops marked entries after iterating. Start must run before any other
 * call because it creates the map and registers the looper, while Stop unregisters it and discards
 * the map.
 */
using FF.Common;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.System
{
    internal class TimeTriggerService : Service
    {
        [Inject]
        LoopService mLoopService;

        private Looper mLooper;
        private Dictionary<int, TimeTrigger> mTimeTriggerMap;

        /// <summary>
        /// This is a reused scratch list of marked entries, needed because removing them from the
        /// map inside the foreach would invalidate its enumerator.
        /// </summary>
        private List<KeyValuePair<int, TimeTrigger>> toRemoves = new List<KeyValuePair<int, TimeTrigger>>();

        public TimeTriggerService()
        {
        }

        public int AddTimeTrigger(TimeTrigger timeTrigger)
        {
            var id = IDs.NewID("TimeTriggerService");
            this.mTimeTriggerMap.Add(id, timeTrigger);
            return id;
        }

        /// <summary>
        /// Among triggers whose Type is one of types, returns the one with the smallest
        /// TotalRemain. Triggers marked removed but not yet purged by Loop are still considered.
        /// </summary>
        public TimeTrigger GetEarlyTimeTrigger(params TimeTriggerType[] types)
        {
            return this.mTimeTriggerMap.Values.Stream().Filter(i =>
            {
                return types.Stream().MatchAny(type => type == i.Type);
            }).Min((a, b) =>
            {
                return a.TotalRemain <= b.TotalRemain ? (a.TotalRemain < b.TotalRemain ? -1 : 0) : 1;
            }).Value;
        }

        public void RemoveTimeTrigger(int id)
        {
            TimeTrigger trigger;
            // Unknown IDs are ignored, and a found entry leaves the map on the next Loop pass.
            if (this.mTimeTriggerMap.TryGetValue(id, out trigger))
            {
                trigger.Remove();
            }
        }

        public TimeTrigger GetTimeTrigger(int id)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown or already purged
            // ID.
            return this.mTimeTriggerMap[id];
        }

        public TimeTrigger GetTimeTriggerByData(object data)
        {
            // Data is compared with object ==, which is reference equality, first to test for any
            // match and then to take the first one.
            if (this.mTimeTriggerMap.Values.Stream().MatchAny(trigger => trigger.Data == data))
            {
                return this.mTimeTriggerMap.Values.Stream().Filter(trigger => trigger.Data == data).GetFirst().Value;
            }

            return null;
        }

        private void Loop()
        {
            foreach (var i in this.mTimeTriggerMap)
            {
                if (i.Value.Removed)
                {
                    this.toRemoves.Add(i);
                }
                else
                {
                    i.Value.Step();
                }
            }

            if (this.toRemoves.IsNotBlank())
            {
                foreach (var i in this.toRemoves)
                {
                    this.mTimeTriggerMap.Remove(i.Key);
                }

                this.toRemoves.Clear();
            }
        }

        IEnumerator<Yieldable> Service.Start()
        {
            this.mTimeTriggerMap = new Dictionary<int, TimeTrigger>();
            this.mLooper = Looper.ForTime(LoopGroup.NORMAL, 0, 0.2f).SetAction(Loop);
            this.mLoopService.AddLooper(this.mLooper);

            yield break;
        }

        void Service.Stop()
        {
            this.mLoopService.RemoveLooper(this.mLooper);
            this.mLooper = null;

            this.mTimeTriggerMap.Clear();
            this.mTimeTriggerMap = null;
        }
    }
}
