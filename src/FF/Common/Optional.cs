using System;

namespace FF.Common
{
    /// <summary>
    /// 可能没有值的结果（Stream.GetFirst 等返回）
    /// </summary>
    public struct Optional<T>
    {
        private readonly T mValue;
        private readonly bool mHasValue;

        public Optional(T value)
        {
            mValue = value;
            mHasValue = true;
        }

        public static Optional<T> Empty
        {
            get { return default(Optional<T>); }
        }

        public bool HasValue
        {
            get { return mHasValue; }
        }

        public T Value
        {
            get
            {
                if (!mHasValue)
                {
                    throw new InvalidOperationException("Optional has no value");
                }
                return mValue;
            }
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
