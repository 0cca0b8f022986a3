/*
 * A treasure box slot identified by its index. Its Award stays null until UpdateAward is called.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MTreasure.Domain {
    internal class TreasureBox : Keyable<int> {
        public TreasureBox(int index) {
            Index = index;
        }

        public int Index { get; private set; }

        public Award Award { get; private set; }

        public void UpdateAward(Award award) {
            Award = award;
        }

        /// <summary>
        /// Boxes are keyed by position, so two boxes with the same index share a key.
        /// </summary>
        public int GetKey() {
            return Index;
        }
    }
}
