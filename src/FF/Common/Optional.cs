/*
 * A value-type result that carries a has-value flag beside the value, returned by Stream terminal
 * operations that may find nothing.
 */
namespace FF.Common
{
    /// <summary>
    /// 可能没有值的结果（Stream.GetFirst 等返回）
    /// </summary>
    public struct Optional<T>
    {
        private readonly T mValue;
        private readonly bool mHasValue;

        /// <summary>
        /// Wrapping null still counts as present: HasValue is true.
        /// </summary>
        public Optional(T value)
        {
            mValue = value;
            mHasValue = true;
        }

        public static Optional<T> Empty
        {
            // default leaves the flag false, so Empty equals any uninitialized Optional.
            get { return default(Optional<T>); }
        }

        public bool HasValue
        {
            get { return mHasValue; }
        }

        /// <summary>
        /// 没有值时为 default(T)：调用方取 Value 后再判空
        /// </summary>
        public T Value
        {
            get { return mValue; }
        }

        public T OrElse(T other)
        {
            return mHasValue ? mValue : other;
        }

        public override string ToString()
        {
            return mHasValue ? "Optional[" + mValue + "]" : "Optional.Empty";
        }
    }
}
