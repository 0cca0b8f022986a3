/*
 * An immutable column/row grid coordinate with component-wise arithmetic and value equality, so
 * equal positions match as dictionary or set keys; every operator returns a new Pos.
 */
using System;

namespace FF.Common
{
    /// <summary>
    /// 网格坐标（列、行）
    /// </summary>
    [Serializable]
    public struct Pos : IEquatable<Pos>
    {
        public static readonly Pos P0 = new Pos(0, 0);
        public static readonly Pos P1 = new Pos(1, 1);
        public static readonly Pos P2 = new Pos(2, 2);

        private readonly int mCol;
        private readonly int mRow;

        public Pos(int col, int row)
        {
            mCol = col;
            mRow = row;
        }

        public static Pos Create(int col, int row)
        {
            return new Pos(col, row);
        }

        public int Col
        {
            get { return mCol; }
        }

        public int Row
        {
            get { return mRow; }
        }

        /// <summary>
        /// 偏移后的坐标
        /// </summary>
        public Pos Add(int col, int row)
        {
            // Offsets by plain integers; the result is the same as this + new Pos(col, row).
            return new Pos(mCol + col, mRow + row);
        }

        public static Pos operator +(Pos a, Pos b)
        {
            return new Pos(a.mCol + b.mCol, a.mRow + b.mRow);
        }

        public static Pos operator -(Pos a, Pos b)
        {
            return new Pos(a.mCol - b.mCol, a.mRow - b.mRow);
        }

        public static Pos operator -(Pos a)
        {
            return new Pos(-a.mCol, -a.mRow);
        }

        public static Pos operator *(Pos a, int n)
        {
            return new Pos(a.mCol * n, a.mRow * n);
        }

        public static Pos operator /(Pos a, int n)
        {
            // Integer division truncates toward zero per component: (-3,5)/2 gives (-1,2), and n =
            // 0 throws DivideByZeroException.
            return new Pos(a.mCol / n, a.mRow / n);
        }

        public static bool operator ==(Pos a, Pos b)
        {
            return a.mCol == b.mCol && a.mRow == b.mRow;
        }

        public static bool operator !=(Pos a, Pos b)
        {
            return !(a == b);
        }

        public bool Equals(Pos other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type gives false.
            return obj is Pos && this == (Pos)obj;
        }

        public override int GetHashCode()
        {
            // The column is multiplied by 397 before the XOR, since * binds tighter than ^, so
            // (1,0) hashes to 397 and (0,1) to 1 instead of both giving 1.
            return mCol * 397 ^ mRow;
        }

        public override string ToString()
        {
            // (3,-1) prints as "(3,-1)", with no spaces.
            return "(" + mCol + "," + mRow + ")";
        }
    }
}
