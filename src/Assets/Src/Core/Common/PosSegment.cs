/*
 * A mutable pair of Pos endpoints with value equality: two segments are equal when P1 matches P1
 * and P2 matches P2, so endpoint order counts. The hash is cached and recomputed by each setter,
 * and also by the constructor for the default P0 endpoints.
 */
using FF.Common;
using System;

namespace Assets.Src.Core.Common
{
    public class PosSegment
    {
        /// <summary>
        /// Changes whenever P1 or P2 is set, so editing an endpoint of a segment already stored in
        /// a hashed collection leaves it filed under its old hash.
        /// </summary>
        private int mHashCode;

        Pos mP1 = Pos.P0;
        Pos mP2 = Pos.P0;

        public PosSegment()
        {
            UpdateHashCode();
        }

        public Pos P1
        {
            get
            {
                return mP1;
            }
            set
            {
                mP1 = value;
                UpdateHashCode();
            }
        }

        public Pos P2
        {
            get
            {
                return mP2;
            }
            set
            {
                mP2 = value;
                UpdateHashCode();
            }
        }

        public override int GetHashCode()
        {
            return mHashCode;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
                return true;

            if (obj is PosSegment)
            {
                PosSegment _obj = (PosSegment)obj;
                return mP1.Equals(_obj.mP1) && mP2.Equals(_obj.mP2);
            }
            return false;
        }

        private void UpdateHashCode()
        {
            this.mHashCode = CommonUtils.ComputeHashCode(mP1, mP2);
        }
    }
}
