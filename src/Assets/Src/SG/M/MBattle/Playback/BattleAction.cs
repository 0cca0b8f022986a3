/*
 * Groups battle commands by BattleCycle and plays them back one cycle at a time through the Exec
 * iterator. Jobs of the cycle being awaited are cached so Dispose can cancel them if playback
 * stops early.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.Cmd;
using Assets.Src.SG.M.MBattle.Domain;
using FF.Worker;

namespace Assets.Src.SG.M.MBattle.Playback
{
    public class BattleAction : global::System.IDisposable
    {
        private static readonly BattleCycle[] CYCLES;

        static BattleAction()
        {
            // Enum.GetValues sorts by underlying value, so cycles run in ascending numeric order.
            CYCLES = (BattleCycle[]) global::System.Enum.GetValues(typeof (BattleCycle));
        }

        private IDictionary<BattleCycle, IList<BattleCmd>> mCmdDic;

        private IList<Job> mJobCache;

        public BattleAction()
        {
            mCmdDic = new Dictionary<BattleCycle, IList<BattleCmd>>();
            mJobCache = new List<Job>();
        }

        public void AddCmd(BattleCycle cycle, BattleCmd cmd)
        {
            IList<BattleCmd> cmds;
            if (!mCmdDic.TryGetValue(cycle, out cmds))
            {
                cmds = new List<BattleCmd>();
                mCmdDic.Add(cycle, cmds);
            }
            cmds.Add(cmd);
        }

        public IEnumerator<Yieldable> Exec(PlaybackContext context)
        {
            foreach (BattleCycle cycle in CYCLES)
            {
                IList<BattleCmd> cmds;
                if (mCmdDic.TryGetValue(cycle, out cmds))
                {
                    Yieldable yieldChain = null;
                    foreach (BattleCmd cmd in cmds)
                    {
                        // All commands of a cycle start before the yield, so they run side by
                        // side; each later job goes on the left of &.
                        Job job = cmd.Exec(context).RunAsJob();
                        mJobCache.Add(job);
                        if (yieldChain.IsNull())
                        {
                            yieldChain = job;
                        }
                        else
                        {
                            yieldChain = job & yieldChain;
                        }
                    }
                    yield return yieldChain;
                    // This runs only after the consumer moves past the combined yield, so the jobs
                    // stay cancellable while it waits.
                    mJobCache.Clear();
                }
                // This is yielded after every cycle, including cycles with no commands.
                yield return null;
            }
            yield break;
        }

        public void Dispose()
        {
            if (mJobCache.IsNotBlank())
            {
                foreach (Job job in mJobCache)
                {
                    job.Cancel();
                }
            }
            mJobCache = null;
        }
    }
}
