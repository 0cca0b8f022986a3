// Stand-in for Unity's attributes (SerializeField, HideInInspector, Range, RequireComponent, ...) and the small
// namespaces only named in `using` lines (UnityEngine.Serialization, .Scripting, .Assertions, .Rendering, .Sprites):
// called members only.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// This derives straight from Attribute, like the three attributes below, while in Unity all
    /// four extend PropertyAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
            m_Type2 = requiredComponent3;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }

        public AddComponentMenu(string menuName, int order)
        {
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
            this.oldName = oldName;
        }

        public string oldName { get; private set; }
    }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>
    /// Every check runs here, while Unity's methods are compiled only where UNITY_ASSERTIONS is
    /// defined.
    /// </summary>
    public static class Assert
    {
        public static void IsTrue(bool condition)
        {
            IsTrue(condition, null);
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
            {
                Debug.LogAssertion("Assertion failed. " + (message ?? ""));
            }
        }

        public static void IsFalse(bool condition)
        {
            IsTrue(!condition, null);
        }

        public static void IsFalse(bool condition, string message)
        {
            IsTrue(!condition, message);
        }

        public static void IsNotNull(object value)
        {
            IsTrue(value != null, "Value was Null");
        }

        public static void IsNotNull(object value, string message)
        {
            IsTrue(value != null, message);
        }

        public static void IsNull(object value)
        {
            IsTrue(value == null, "Value was not Null");
        }

        public static void AreEqual<T>(T expected, T actual)
        {
            IsTrue(Equals(expected, actual), "Values are not equal. Expected: " + expected + " Actual: " + actual);
        }

        public static void AreEqual<T>(T expected, T actual, string message)
        {
            IsTrue(Equals(expected, actual), message);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            // This is always the full texture, unlike Unity, which gives the sprite's own UV
            // rectangle in its texture or atlas.
            return new Vector4(0f, 0f, 1f, 1f);
        }
    }
}
