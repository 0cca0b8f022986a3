/*
 * Serialized capacity entry whose type is stored as a string and converted to CapacityType on
 * every read of Type.
 */
using FF.Common;

namespace Assets.Src.Core.Framework.Domain
{
    [System.Serializable]
    public class CapacityModel
    {
        [UnityEngine.SerializeField]
        private string type;

        [UnityEngine.SerializeField]
        private int value;

        public CapacityType Type
        {
            get { return type.ToEnum<CapacityType>(); }
        }

        public int Value
        {
            get { return value; }
        }
    }

}
