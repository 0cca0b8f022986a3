/*
 * Holds a guide group's condition commands and its ordered steps. ExecConditions starts the
 * conditions and combines them into one job, and Cancel stops the conditions first and then the
 * steps.
 */
using System;
using FF.Worker;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MGuide.Domain
{
    public class GuideGroup : BasicItem<GuideGroupModel>
    {
        private List<GuideCmd> mConditions = new List<GuideCmd>();

        private List<GuideStep> mSteps = new List<GuideStep>();

        public GuideGroup(GuideGroupModel model)
            : base(model)
        {
        }

        public override long ID { get { return Model.ItemID; } }

        public IList<GuideStep> Steps { get { return mSteps; } }

        public int Index { get; set; }

        public void AddCondition(GuideCmd c)
        {
            mConditions.Add(c);
        }

        public void AddStep(GuideStep step)
        {
            mSteps.Add(step);
        }

        public Yieldable ExecConditions()
        {
            return DoExecConditions().RunAsJob();
        }

        private IEnumerator<Yieldable> DoExecConditions()
        {
            // With no conditions the returned job finishes immediately.
            if (mConditions.IsBlank())
            {
                yield break;
            }

            Yieldable r = null;
            foreach (var cmd in mConditions)
            {
                // Every condition's Exec is called in this loop, so all of them start before
                // anything is awaited. With three conditions the result is chained as (c1 And c2)
                // And c3.
                r = r.IsNull() ? cmd.Exec() : r.And(cmd.Exec());
            }

            yield return r;
        }

        public void Cancel()
        {
            foreach (var c in mConditions)
            {
                c.Cancel();
            }

            foreach (var s in Steps)
            {
                s.Cancel();
            }
        }
    }
}
