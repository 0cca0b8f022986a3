/*
 * Defines an immutable grid rectangle and a chunk partition over it. Area stores a top-left Pos
 * plus a width and height clamped to zero. It exposes inclusive corner values, half-open
 * containment, conversion to local and normalized coordinates, and row-major enumeration of its
 * cells. Layer wraps an Area with a chunk size of at least one cell. It maps a cell to its chunk
 * coordinate by floor division from the area's corner, optionally also for cells outside the area.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FF.Common
{
    /// <summary>
    /// 网格上的矩形区域：左上角坐标 Position，宽 Width（列数）、高 Height（行数）
    /// </summary>
    [Serializable]
    public struct Area : IEnumerable<Pos>, IEquatable<Area>
    {
        private readonly Pos mPosition;
        private readonly int mWidth;
        private readonly int mHeight;

        public Area(Pos position, int width, int height)
        {
            mPosition = position;
            // Negative sizes become 0, giving an empty area with Count 0 that contains nothing and
            // enumerates no cells.
            mWidth = Math.Max(0, width);
            mHeight = Math.Max(0, height);
        }

        public static Area Create(int col, int row, int width, int height)
        {
            return new Area(new Pos(col, row), width, height);
        }

        public static Area Create(Pos position, int width, int height)
        {
            return new Area(position, width, height);
        }

        /// <summary>
        /// 由两个角（都包含在区域内）创建
        /// </summary>
        public static Area Create(Pos p1, Pos p2)
        {
            int minCol = Math.Min(p1.Col, p2.Col);
            int minRow = Math.Min(p1.Row, p2.Row);
            int maxCol = Math.Max(p1.Col, p2.Col);
            int maxRow = Math.Max(p1.Row, p2.Row);
            // Example: corners (5,2) and (3,4) give position (3,2), width 3 and height 3.
            return new Area(new Pos(minCol, minRow), maxCol - minCol + 1, maxRow - minRow + 1);
        }

        public Pos Position
        {
            get { return mPosition; }
        }

        /// <summary>
        /// 尺寸（Col 为宽，Row 为高）
        /// </summary>
        public Pos Size
        {
            get { return new Pos(mWidth, mHeight); }
        }

        public int Width
        {
            get { return mWidth; }
        }

        public int Height
        {
            get { return mHeight; }
        }

        /// <summary>
        /// 区域内右下角的坐标
        /// </summary>
        public Pos Max
        {
            // Inclusive: position (3,2) with size 3x3 gives (5,4); for an empty axis it falls
            // before the position, e.g. width 0 at column 3 gives column 2.
            get { return new Pos(mPosition.Col + mWidth - 1, mPosition.Row + mHeight - 1); }
        }

        /// <summary>
        /// 区域内最大的列号
        /// </summary>
        public int MaxCol
        {
            get { return mPosition.Col + mWidth - 1; }
        }

        /// <summary>
        /// 区域内最大的行号
        /// </summary>
        public int MaxRow
        {
            get { return mPosition.Row + mHeight - 1; }
        }

        public int Count
        {
            get { return mWidth * mHeight; }
        }

        public bool Contains(Pos pos)
        {
            // Half-open on both axes: the cells at Position + Width and Position + Height are
            // outside.
            return pos.Col >= mPosition.Col && pos.Col < mPosition.Col + mWidth
                && pos.Row >= mPosition.Row && pos.Row < mPosition.Row + mHeight;
        }

        /// <summary>
        /// 相对于区域左上角的坐标；不在区域内时为 null
        /// </summary>
        public Pos? GetLocalPos(Pos pos)
        {
            if (!Contains(pos))
            {
                return null;
            }
            // Returns null for any cell outside, so callers can tell a miss from local (0,0).
            return pos - mPosition;
        }

        /// <summary>
        /// 格子中心在区域中的归一化位置（0~1）
        /// </summary>
        public void PosToNormalized(Pos pos, out float x, out float y)
        {
            // Adds 0.5 to reach the cell centre: width 4 and column offset 1 give x = 1.5 / 4 =
            // 0.375; an empty axis yields 0.
            x = mWidth == 0 ? 0f : (pos.Col - mPosition.Col + 0.5f) / mWidth;
            y = mHeight == 0 ? 0f : (pos.Row - mPosition.Row + 0.5f) / mHeight;
        }

        /// <summary>
        /// 归一化位置（0~1）所在的格子，限制在区域内
        /// </summary>
        public Pos NormalizedToPos(float x, float y)
        {
            // Example: width 4 and x = 0.6 floor 2.4 to column offset 2; x = 1 gives 4, which the
            // clamp below turns into 3.
            int col = (int)Math.Floor(x * mWidth);
            int row = (int)Math.Floor(y * mHeight);
            // Clamping keeps out-of-range input inside the area; on an empty axis the offset ends
            // at 0, so that axis of Position is returned.
            col = Math.Max(0, Math.Min(mWidth - 1, col));
            row = Math.Max(0, Math.Min(mHeight - 1, row));
            return new Pos(mPosition.Col + col, mPosition.Row + row);
        }

        /// <summary>
        /// 逐行遍历区域内的坐标
        /// </summary>
        public IEnumerator<Pos> GetEnumerator()
        {
            // Rows outer, columns inner: a 2x2 area at (0,0) yields (0,0), (1,0), (0,1), (1,1) as
            // (col,row).
            for (int r = 0; r < mHeight; r++)
            {
                for (int c = 0; c < mWidth; c++)
                {
                    yield return new Pos(mPosition.Col + c, mPosition.Row + r);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public static bool operator ==(Area a, Area b)
        {
            return a.mPosition == b.mPosition && a.mWidth == b.mWidth && a.mHeight == b.mHeight;
        }

        public static bool operator !=(Area a, Area b)
        {
            return !(a == b);
        }

        public bool Equals(Area other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // Boxed Areas compare by value; any other object type is unequal.
            return obj is Area && this == (Area)obj;
        }

        public override int GetHashCode()
        {
            // Mixes the same three fields that == compares.
            return mPosition.GetHashCode() * 31 + mWidth * 7 + mHeight;
        }

        public override string ToString()
        {
            return "Area[" + mPosition + " " + mWidth + "x" + mHeight + "]";
        }
    }

    /// <summary>
    /// 把区域划分成固定大小的块（chunk）
    /// </summary>
    public sealed class Layer
    {
        private readonly Area mArea;
        private readonly int mChunkWidth;
        private readonly int mChunkHeight;
        private readonly bool mUnbounded;

        private Layer(Area area, int chunkWidth, int chunkHeight, bool unbounded)
        {
            mArea = area;
            // Chunk sizes below 1 become 1, which keeps FloorDiv from dividing by zero.
            mChunkWidth = Math.Max(1, chunkWidth);
            mChunkHeight = Math.Max(1, chunkHeight);
            mUnbounded = unbounded;
        }

        /// <param name="chunkSize">块的尺寸（Col 为宽，Row 为高）</param>
        /// <param name="unbounded">为 true 时区域外的坐标也计算所在的块</param>
        public static Layer Create(Area area, Pos chunkSize, bool unbounded = false)
        {
            return new Layer(area, chunkSize.Col, chunkSize.Row, unbounded);
        }

        public Area Area
        {
            get { return mArea; }
        }

        public int ChunkWidth
        {
            get { return mChunkWidth; }
        }

        public int ChunkHeight
        {
            get { return mChunkHeight; }
        }

        /// <summary>
        /// 坐标所在块的坐标；不在区域内（且不是 unbounded）时为 null
        /// </summary>
        public Pos? GetChunkPos(Pos pos)
        {
            if (!mUnbounded && !mArea.Contains(pos))
            {
                return null;
            }
            // Offsets are taken from the area's corner, so chunk (0,0) starts at Position; with
            // unbounded set, cells left of or above it get negative chunk coordinates.
            Pos local = pos - mArea.Position;
            return new Pos(FloorDiv(local.Col, mChunkWidth), FloorDiv(local.Row, mChunkHeight));
        }

        private static int FloorDiv(int a, int b)
        {
            // C# division truncates toward zero, so the quotient is lowered when there is a
            // remainder and the signs differ: -1 / 4 truncates to 0 and becomes -1, while 5 / 4
            // stays 1.
            int q = a / b;
            if ((a % b != 0) && ((a < 0) != (b < 0)))
            {
                q--;
            }
            return q;
        }
    }
}
