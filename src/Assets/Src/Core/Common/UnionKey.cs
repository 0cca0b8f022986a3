/*
 * A two-part key with value equality: Create sets both parts and computes the hash once, and no
 * other code assigns them afterwards. Two keys are equal when the other object is a UnionKey with
 * the same type arguments and both parts match by Equals, in order.
 */
using FF.Common;

namespace Assets.Src.Core.Common
{
    /// <summary>
    /// 联合键，二个key可以确定一个键目标
    /// </summary>
    public class UnionKey<T1, T2>
    {
        T1 mV1;
        T2 mV2;

        private int mHashCode;

        private UnionKey()
        {

        }

        public static UnionKey<T1, T2> Create(T1 v1, T2 v2)
        {
            UnionKey<T1, T2> key = new UnionKey<T1, T2>();
            key.mV1 = v1;
            key.mV2 = v2;
            key.mHashCode = CommonUtils.ComputeHashCode(v1, v2);

            return key;
        }

        public T1 V1
        {
            get
            {
                return mV1;
            }
        }

        public T2 V2
        {
            get
            {
                return mV2;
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

            if (obj is UnionKey<T1, T2>)
            {
                UnionKey<T1, T2> _key = (UnionKey<T1, T2>)obj;

                return mV1.Equals(_key.mV1) && mV2.Equals(_key.mV2);
            }

            return false;
        }
    }
}
