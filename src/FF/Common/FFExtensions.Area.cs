/*
 * Parses text into an Area by splitting on commas, bars, semicolons and spaces and reading the
 * parts as invariant-culture integers.
 */
using System;
using FF.Common;

/// <summary>
/// 网格区域相关的扩展
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// 解析区域："列,行,宽,高"；只有两个数时为 "宽,高"（左上角为 0,0）
    /// </summary>
    public static Area ToArea(this string self)
    {
        string[] parts = (self ?? string.Empty).Split(new[] { ',', '|', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int[] n = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            n[i] = int.Parse(parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture);
        }
        // "3,4,10,5" gives position (3,4) and size 10x5, ignoring any parts after the fourth;
        // "10,5" gives 10x5 at (0,0); none, one or three numbers throw FormatException.
        if (n.Length >= 4)
        {
            return Area.Create(n[0], n[1], n[2], n[3]);
        }
        if (n.Length == 2)
        {
            return Area.Create(0, 0, n[0], n[1]);
        }
        throw new FormatException("无法解析区域: " + self);
    }
}
