/*
 * Extension methods for Unity geometry. They read corners and normalized positions from a Rect,
 * intersect and move Rects, and flatten a Bounds onto the xy plane. They also measure a
 * RectTransform's corners in another transform's space, and parse a "x,y" string into a Vector2.
 * Each method is independent and returns a new value without changing its input.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity 几何类型（Rect、Bounds、RectTransform）的扩展
/// </summary>
public static class FFUnityExtensions
{
    /// <summary>
    /// 顶点 (xMin, yMax)
    /// </summary>
    public static Vector2 GetVertex01(this Rect self)
    {
        return new Vector2(self.xMin, self.yMax);
    }

    /// <summary>
    /// 顶点 (xMax, yMin)
    /// </summary>
    public static Vector2 GetVertex10(this Rect self)
    {
        return new Vector2(self.xMax, self.yMin);
    }

    /// <summary>
    /// 点在矩形中的归一化位置（限制在 0~1）
    /// </summary>
    public static Vector2 PointToNormalized(this Rect self, Vector2 point)
    {
        // The point is measured from xMin/yMin in units of width/height, and a zero width or
        // height gives 0 on that axis instead of dividing by zero. For Rect(10,20,100,50) and
        // point (60,45): x=(60-10)/100=0.5, y=(45-20)/50=0.5. A point at x=200 gives 1.9, which is
        // clamped to 1.
        float x = self.width == 0 ? 0f : (point.x - self.xMin) / self.width;
        float y = self.height == 0 ? 0f : (point.y - self.yMin) / self.height;
        return new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
    }

    /// <summary>
    /// 两个矩形的重叠部分；不重叠时为 null
    /// </summary>
    public static Rect? GetOverlaps(this Rect self, Rect other)
    {
        float xMin = Math.Max(self.xMin, other.xMin);
        float yMin = Math.Max(self.yMin, other.yMin);
        float xMax = Math.Min(self.xMax, other.xMax);
        float yMax = Math.Min(self.yMax, other.yMax);
        // The test is strict, so rectangles that only touch still give a zero-size Rect and not
        // null. Rect(0,0,10,10) with Rect(10,0,5,5) gives xMin=xMax=10, a width-0 Rect.
        // Rect(0,0,10,10) with Rect(5,5,10,10) gives (5,5,5,5).
        if (xMax < xMin || yMax < yMin)
        {
            return null;
        }
        return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
    }

    /// <summary>
    /// 移到新位置（尺寸不变）
    /// </summary>
    public static Rect Move(this Rect self, Vector2 position)
    {
        return new Rect(position, self.size);
    }

    /// <summary>
    /// 平移 delta（尺寸不变）
    /// </summary>
    public static Rect Offset(this Rect self, Vector2 delta)
    {
        return new Rect(self.position + delta, self.size);
    }

    /// <summary>
    /// Bounds 在 xy 平面上的矩形
    /// </summary>
    public static Rect To2DRect(this Bounds self)
    {
        Vector3 min = self.min;
        Vector3 size = self.size;
        return new Rect(min.x, min.y, size.x, size.y);
    }

    /// <summary>
    /// RectTransform 四个角在 relativeTo 本地空间中的包围盒
    /// </summary>
    public static Bounds GetBounds(this RectTransform self, Transform relativeTo)
    {
        Vector3[] corners = new Vector3[4];
        self.GetWorldCorners(corners);
        Vector3 first = relativeTo == null ? corners[0] : relativeTo.InverseTransformPoint(corners[0]);
        // Seeding the Bounds with the first corner and zero size keeps the origin out of the box
        // unless a corner lies there. With a null relativeTo the corners stay in world space.
        Bounds bounds = new Bounds(first, Vector3.zero);
        for (int i = 1; i < 4; i++)
        {
            bounds.Encapsulate(relativeTo == null ? corners[i] : relativeTo.InverseTransformPoint(corners[i]));
        }
        return bounds;
    }

    /// <summary>
    /// 解析 "x,y"
    /// </summary>
    public static Vector2 ToVector2(this string self)
    {
        // Surrounding parentheses and spaces are trimmed, so "(1.5, 2)" becomes (1.5, 2).
        // Components past the second are ignored, so "1,2,3" gives (1,2). Null becomes an empty
        // string that splits into one part and throws FormatException. InvariantCulture makes '.'
        // the decimal separator.
        string[] parts = (self ?? string.Empty).Trim('(', ')', ' ').Split(',');
        if (parts.Length < 2)
        {
            throw new FormatException("无法解析 Vector2: " + self);
        }
        return new Vector2(
            float.Parse(parts[0].Trim(), System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(parts[1].Trim(), System.Globalization.CultureInfo.InvariantCulture));
    }
}
