/*
 * A guide step holds commands, which Exec starts together and chains with And into one job; Cancel
 * forwards to each command.
 */
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MGuide.Domain
{
    public class GuideStep : BasicItem<GuideStepModel>
    {
        private List<GuideCmd> cmds = new List<GuideCmd>();

        public GuideStep(GuideStepModel model)
            : base(model)
        {

        }

        public override long ID { get { return Model.ItemID; } }

        public void AddCmd(GuideCmd cmd)
        {
            cmds.Add(cmd);
        }

        public Yieldable Exec()
        {
            return DoExec().RunAsJob();
        }

        private IEnumerator<Yieldable> DoExec()
        {
            Yieldable r = null;

            foreach (var c in cmds)
            {
                // All commands start inside this loop rather than one after another; a step with
                // A, B and C yields (A And B) And C.
                r = r.IsNull() ? c.Exec() : r.And(c.Exec());
            }

            yield return r;
        }

        public void Cancel()
        {
            foreach (var c in cmds)
            {
                c.Cancel();
            }
        }
    }
}
