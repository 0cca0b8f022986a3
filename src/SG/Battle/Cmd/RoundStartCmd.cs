/*
 * Playback command that tells the Battlefield a round has started, using the round number given to
 * Create.
 */
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
    /// <summary>
    /// 回合开始命令。
    /// </summary>
    internal class RoundStartCmd : BasicBattleCmd
    {
        private int mRound;

        private RoundStartCmd() { }

        /// <summary>
        /// 创建命令。
        /// </summary>
        public static RoundStartCmd Create(int round)
        {
            RoundStartCmd cmd = new RoundStartCmd();
            cmd.mRound = round;
            return cmd;
        }

        protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
        {
            var battleField = context.Battlefield;
            battleField.RoundStart(mRound);
            // The count advances after each run, so a reused instance announces the next round.
            // Created with 1, it reports 1 on the first run and 2 on the second.
            mRound++;
            // Yields once with null before the command completes.
            yield return null;
        }
    }
}
