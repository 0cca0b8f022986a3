/*
 * Serialized form of a supplier: its ID, capacity entries and depend IDs, exposed as lists over
 * the serialized arrays.
 */
using System.Collections.Generic;

namespace Assets.Src.Core.Framework.Domain
{
    [System.Serializable]
    public class CapacitySupplierModel
    {
        [UnityEngine.SerializeField]
        private long id;

        [UnityEngine.SerializeField]
        private CapacityModel[] capacitys;

        [UnityEngine.SerializeField]
        private long[] dependIDs;

        public long ID
        {
            get { return id; }
        }

        public IList<CapacityModel> Capacitys
        {
            get { return capacitys; }
        }

        public IList<long> DependIDs
        {
            get { return dependIDs; }
        }

        public override bool Equals(object obj)
        {
            // Treats a null comparand as equal when id is 0. Otherwise it falls back to object's
            // reference equality, which the base GetHashCode matches.
            if (object.ReferenceEquals(obj, null) && this.id == 0) {
                return true;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
