/*
 * Null and emptiness checks, string formatting, dictionary lookup and membership tests, shared as
 * extension methods. IsNull also reports destroyed Unity objects as null, so checks built on it
 * skip them. The Blank overloads treat null and empty alike, and the string form also counts
 * whitespace-only text as blank.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// FF 框架的公共扩展方法（空判断、格式化、字典取值等）。
/// 放在全局命名空间：游戏代码不需要 using 就能调用。
/// </summary>
public static partial class FFExtensions
{
    public static bool IsNull(this object self)
    {
        if (ReferenceEquals(self, null))
        {
            return true;
        }
        // Unity 的对象被销毁后与 null 相等（重载了 ==）
        UnityEngine.Object uo = self as UnityEngine.Object;
        // Only Unity objects use the overloaded ==; any other non-null object returns false.
        if (!ReferenceEquals(uo, null))
        {
            return uo == null;
        }
        return false;
    }

    public static bool IsNotNull(this object self)
    {
        return !IsNull(self);
    }

    public static bool IsBlank(this string self)
    {
        // Whitespace-only text counts as blank: "  " is blank, " a " is not.
        return string.IsNullOrEmpty(self) || self.Trim().Length == 0;
    }

    public static bool IsNotBlank(this string self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<T>(this IEnumerable<T> self)
    {
        if (self == null)
        {
            return true;
        }
        // Asks for at most one element, so a lazy sequence is started but not walked to the end;
        // the enumerator is disposed afterwards.
        using (IEnumerator<T> e = self.GetEnumerator())
        {
            return !e.MoveNext();
        }
    }

    public static bool IsNotBlank<T>(this IEnumerable<T> self)
    {
        return !IsBlank(self);
    }

    /// <summary>
    /// The collection, list, array and dictionary overloads read Count or Length instead of
    /// enumerating.
    /// </summary>
    public static bool IsBlank<T>(this ICollection<T> self)
    {
        return self == null || self.Count == 0;
    }

    public static bool IsNotBlank<T>(this ICollection<T> self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<T>(this IList<T> self)
    {
        return self == null || self.Count == 0;
    }

    public static bool IsNotBlank<T>(this IList<T> self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<T>(this List<T> self)
    {
        return self == null || self.Count == 0;
    }

    public static bool IsNotBlank<T>(this List<T> self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<T>(this T[] self)
    {
        return self == null || self.Length == 0;
    }

    public static bool IsNotBlank<T>(this T[] self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<TKey, TValue>(this IDictionary<TKey, TValue> self)
    {
        return self == null || self.Count == 0;
    }

    public static bool IsNotBlank<TKey, TValue>(this IDictionary<TKey, TValue> self)
    {
        return !IsBlank(self);
    }

    public static bool IsBlank<TKey, TValue>(this Dictionary<TKey, TValue> self)
    {
        return self == null || self.Count == 0;
    }

    public static bool IsNotBlank<TKey, TValue>(this Dictionary<TKey, TValue> self)
    {
        return !IsBlank(self);
    }

    /// <summary>
    /// string.Format 的简写；参数为空时原样返回
    /// </summary>
    public static string Formatx(this string format, params object[] args)
    {
        if (format == null)
        {
            return null;
        }
        // With no args the format is returned untouched, so braces stay as written:
        // "{0}".Formatx() gives "{0}" instead of throwing.
        if (args == null || args.Length == 0)
        {
            return format;
        }
        return string.Format(format, args);
    }

    /// <summary>
    /// 取字典中的值，不存在时返回默认值
    /// </summary>
    public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> self, TKey key)
    {
        TValue value;
        // A null dictionary or key returns the default; the key check keeps TryGetValue from
        // throwing on a null key, and a missing int value gives 0.
        if (self != null && key != null && self.TryGetValue(key, out value))
        {
            return value;
        }
        return default(TValue);
    }

    public static TValue Get<TKey, TValue>(this Dictionary<TKey, TValue> self, TKey key)
    {
        // Casts to IDictionary and reuses the lookup above.
        return Get((IDictionary<TKey, TValue>)self, key);
    }

    public static bool IsIn<T>(this T self, params T[] values)
    {
        if (values == null)
        {
            return false;
        }
        // The default comparer uses IEquatable or Equals and handles a null self, so a null string
        // matches a null entry.
        EqualityComparer<T> cmp = EqualityComparer<T>.Default;
        for (int i = 0; i < values.Length; i++)
        {
            if (cmp.Equals(self, values[i]))
            {
                return true;
            }
        }
        return false;
    }
}
