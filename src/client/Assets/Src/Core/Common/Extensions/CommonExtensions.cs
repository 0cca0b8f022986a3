/*
 * Static extension helpers for game UI code. They run coroutines as jobs on JobCenter, wait on
 * tweens and async results, and format numbers, durations, epoch timestamps and rich-text colored
 * strings. They also parse enums through a per-type cache, resolve item quality and draw random
 * numbers. Shared static state is the EnumCache dictionaries, the reused splitMark buffer,
 * GoodsTypeSet, which is loaded lazily from a localized entry, and the sRandomSeeded flag, which
 * seeds Unity's generator once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using System.IO;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System.Domain;
using DG.Tweening;
using FF.Worker;

public static class CommonExtensions
{
    /// <summary>
    /// Wraps the enumerator in a Job and hands it to the JobCenter singleton; the overload below
    /// targets a named worker.
    /// </summary>
    public static Job RunAsJob(this IEnumerator<Yieldable> job)
    {
        return JobCenter.Ins.RunJob(job.NewJob());
    }

    public static Job RunAsJob(this IEnumerator<Yieldable> job, string workerName)
    {
        return JobCenter.Ins.RunJob(job.NewJob(), workerName);
    }

    /// <summary>
    /// Returns a Yieldable that polls until the tween stops playing.
    /// </summary>
    public static Yieldable Wait(this Tweener self)
    {
        return Jobs.Wait(() => (!self.IsPlaying()));
    }

    public static Yieldable Wait(this IAsyncResult self)
    {
        return Jobs.Wait(() => (self.IsCompleted));
    }

    public static Yieldable Wait(this Sequence self)
    {
        return Jobs.Wait(() => (!self.IsPlaying()));
    }


    /// <summary>
    /// FormatColor joins these pieces into Unity rich text such as
    /// "&lt;color=#FF0000FF&gt;text&lt;/color&gt;".
    /// </summary>
    private const string COLOR_TEMPLATE_1 = "<color=#";
    private const string COLOR_TEMPLATE_2 = ">";
    private const string COLOR_TEMPLATE_3 = "</color>";

    /// <summary>
    /// Picks a B, M or K scale, then truncates the digits: 4 characters when the decimal point sits
    /// at index 1 or 2, otherwise 3. Example: 1234567 becomes 1.234567, cut to "1.23M"; 12345
    /// becomes 12.345, cut to "12.3K"; 123456 becomes 123.456, and with the point at index 3 it is
    /// cut to "123K".
    /// </summary>
    public static string Format_resource(this Int64 num)
    {
        string num_show = string.Empty;
        string c = null;

        float b = 1000000000;
        float m = 1000000;
        float k = 1000;

        if (num >= b)
        {
            float temp = num / b;
            num_show = temp.ToString();
            c = "B";
        }
        else if (num >= m)
        {
            float temp = num / m;
            num_show = temp.ToString();
            c = "M";
        }
        else if (num >= k)
        {
            // Int64 divided by the float k gives a float quotient, so 1500 yields "1.5".
            num_show = ((num / k).ToString());
            c = "K";
        }
        else
        {
            num_show = num.ToString();
            c = string.Empty;
        }

        int i = num_show.IndexOf(".");
        if (i > 0 && i < 3)
        {
            num_show = num_show.Substring(0, Math.Min(num_show.Length, 4));
        }
        else
        {
            num_show = num_show.Substring(0, Math.Min(num_show.Length, 3));
        }

        return num_show + c;
    }

    public static string Format_resource(this Int32 num)
    {
        return ((Int64)num).Format_resource();
    }

    //String extension
    private static class EnumCache<T>
    {
        /// <summary>
        /// Being a static generic class, each enum type T gets its own name-to-value dictionary.
        /// </summary>
        public static Dictionary<string, T> Dic = new Dictionary<string, T>();
    }

    /// <summary>
    /// 根据字符串得到这个类别的枚举
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    public static T ToEnum<T>(this string name)
    {
        try
        {
            T result;
            // Cache hit skips Enum.Parse; on a miss the parsed value is stored for later calls.
            if (EnumCache<T>.Dic.TryGetValue(name, out result) == false)
            {
                result = (T)Enum.Parse(typeof(T), name);
                EnumCache<T>.Dic[name] = result;
            }
            return result;
        }
        catch (Exception exception)
        {
            // An unknown name is logged with the enum type and then rethrown to the caller.
            name.Error("{0}不存在此枚举类型:{1}", typeof(T), name);
            throw exception;
        }
    }

    public static IList<T> ToEnums<T>(this string name, char separator = ',')
    {
        if (name == null)
        {
            // Null input yields an empty array; otherwise each separated piece goes through
            // ToEnum, so one unknown piece throws.
            return new T[] { };
        }

        var vs = name.Split(separator);
        var rs = new T[vs.Length];
        for (int i = 0; i < vs.Length; i++)
        {
            rs[i] = vs[i].ToEnum<T>();
        }

        return rs;
    }

    /// <summary>
    /// 根据枚举类型和整型值得到这个类别的枚举
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="enumValue"></param>
    /// <returns></returns>
    public static T ToEnum<T>(this int enumValue)
    {
        // Enum.ToObject does not check that the value is defined, so any int converts.
        return (T)Enum.ToObject(typeof(T), enumValue);
    }

    public static int ToInt(this Enum enumValue)
    {
        return Convert.ToInt32(enumValue);
    }

    public static string GetName(this Enum e)
    {
        return e.ToString();
    }

    public static IList<T> GetValues<T>()
    {
        return (IList<T>)Enum.GetValues(typeof(T));
    }

    public static string FormatLevel(this int self)
    {
        return "Lv." + self;
    }

    public static string FormatLevel(this long self, bool showZero = true)
    {
        // With showZero false, zero and negative levels give an empty string.
        return (showZero || self > 0) ? ("Lv." + self) : string.Empty;
    }

	/// <summary>
	/// 将时间格式化
	/// </summary>
	/// <returns>给出的时间格式化之后的版本</returns>
	/// <param name="time">需要格式化的时间</param>
	/// <param name="ceil">是否向上取整取整</param>
	/// <param name="d">格式化格式-天</param>
	/// <param name="h">格式化格式-小时</param>
	/// <param name="m">格式化格式-分钟</param>
	/// <param name="s">格式化格式-秒</param>
    public static string FormatTimeSpan(this Int64 time, bool ceil = false, string d = "d", string h = "h", string m = "m",  string s = "s")
    {
        if (ceil)
        {
            // Rounds up to the next whole second, e.g. 61500 ms becomes 62000.
            long m1 = time % 1000;
            if (m1 > 0)
            {
                time = time + (1000 - m1);
            }
        }
		TimeSpan t = TimeSpan.FromMilliseconds(time);
        // Example: 90061000 ms (1 day 1 h 1 m 1 s) gives "01d01h"; 3725000 ms gives "01h02m";
        // 65000 ms gives "01m05s".
        if (t.TotalDays >= 1)                    //如果大于等于1天 显示天数
            return FormatTimeSpan_DH(time,"{0:D2}{1}{2:D2}{3}",d,h);
        if (t.TotalHours >= 1)                   //如果大于等于1小时 显示小时数
            return FormatTimeSpan_HM(time, "{0:D2}{1}{2:D2}{3}",h,m);
        else
            return FormatTimeSpan_MS(time, "{0:D2}{1}{2:D2}{3}",m,s);
    }


    public static string FormatTimeSpan_HMS(this Int64 time, string format = "{0:D2}{1}{2:D2}{3}{4:D2}{5}", string h = "h", string m = "m", string s = "s")
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(time);
        // Hours come from TotalHours, so they do not wrap at 24: 90000000 ms gives "25h00m00s".
        return string.Format(format, (long) Math.Floor(ts.TotalHours),h, ts.Minutes, m, ts.Seconds,s);
    }

    public static string FormatTimeSpan_HM(this Int64 time, string format = "{0:D2}{1}{2:D2}{3}",string h = "h", string m = "m")
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(time);
        return string.Format(format, (long) Math.Floor(ts.TotalHours), h, ts.Minutes, m);
    }

    public static string FormatTimeSpan_DH(this Int64 time, string format = "{0:D2}{1}{2:D2}{3}", string d = "d", string h = "h")
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(time);
        return string.Format(format, (long) Math.Floor(ts.TotalDays),d, ts.Hours,h);
    }


    public static string FormatTimeSpan_MS(this Int64 time, string format = "{0:D2}{1}{2:D2}{3}",string m = "m", string s = "s")
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(time);
        // Uses the Minutes component, which drops whole hours, e.g. 3725000 ms gives "02m05s";
        // FormatTimeSpan calls it only below one hour.
        return string.Format(format, ts.Minutes,m, ts.Seconds, s);
    }

    public static string FormatTimeSpan_MDHM(this Int64 time, string format = "{0:D2}-{1:D2} {2:D2}:{3:D2}")
    {
        DateTime date = GetDateTime(time);
        return string.Format(format, date.Month, date.Day, date.Hour, date.Minute);
    }

    public static string FormatTimeSpan_YMD(this Int64 time, string format = "{0:D2}-{1:D2}-{2:D2}")
    {
        DateTime date = GetDateTime(time);
        return string.Format(format, date.Year, date.Month, date.Day);
    }

    public static DateTime GetDateTime(this Int64 time)
    {
        // Treats time as milliseconds since the Unix epoch, shifted into the device's current time
        // zone.
        DateTime _dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        DateTime dt = _dateTimeStart.AddMilliseconds(time);
        return dt;
    }



    public static string FormatColor(this string self, Color color)
    {
        return COLOR_TEMPLATE_1 + ColorUtility.ToHtmlStringRGBA(color) + COLOR_TEMPLATE_2 + self + COLOR_TEMPLATE_3;
    }

    public static string FormatRed(this string self)
    {
        return self.FormatColor(Color.red);
    }

    public static string FormatGreen(this string self)
    {
        return self.FormatColor(Color.green);
    }

    /// <summary>
    /// The separator goes only between entries; an empty list gives an empty string.
    /// </summary>
    public static string GetDemandWord(this IList<DemandResult> list, string seperator = "\n")
    {
        var res = string.Empty;
        for (int i = 0; i < list.Count; i++)
        {
            res += SGDemandTypes.GetDemandWord(list[i].DemandType, list[i]);
            if (i < list.Count - 1)
            {
                res += seperator;
            }
        }

        return res;
    }

    public static string FormatVIP(this int self, bool showZero = false)
    {
        return (showZero || self > 0) ? ("VIP" + self) : string.Empty;
    }

    public static string AppendBlank(this string self, int num = 1)
    {
        // A count of zero or less appends nothing.
        while (num-- > 0)
        {
            self += " ";
        }
        return self;
    }

    public static string Append(this string self, object obj)
    {
        // A null obj leaves the string unchanged; AppendAhead below prepends in the same way.
        return obj.IsNotNull() ? (self + obj.ToString()) : self;
    }

    public static string AppendAhead(this string self, object obj)
    {
        var str = (!obj.IsNull() ? obj.ToString() : string.Empty);
        return str.Append(self);
    }

    public static string IncludeInBracket(this string self)
    {
        return self.AppendAhead("(").Append(")");
    }

    public static string AppendLine(this string self)
    {
        return self.Append("\n");
    }

    public static string AppendSlash(this string self)
    {
        return self.Append("/");
    }

    public static string GetLan(this string self)
    {
        return (string)Local.Ins[self];
    }

    public static string Copy(this string self)
    {
        // Anything IsNotBlank rejects, null included, comes back as string.Empty.
        if (self.IsNotBlank())
        {
            return new string(self.ToCharArray());
        }
        return string.Empty;
    }

    /// <summary>
    /// One static array shared by every SplitByChar call, which writes the mark into it just before
    /// splitting.
    /// </summary>
    private static char[] splitMark = new char[1];

    public static IList<string> SplitByChar(this string self, char mark = ',', StringSplitOptions op = StringSplitOptions.None)
    {
        splitMark[0] = mark;
        return self.Split(splitMark, op);
    }

    public static string FormatAddPercent(this string self)
    {
        // Example: "5" becomes "+5%".
        return self.AppendAhead("+").Append("%");
    }

    public static string FormatPercent(this string self)
    {
        return self.Append("%");
    }

    public static string FormatPercent(this int self)
    {
        return self.ToString().FormatPercent();
    }

    public static string FormatPercent(this Int64 self)
    {
        return self.ToString().FormatPercent();
    }

    public static string FormatAddValue(this string self)
    {
        return self.AppendAhead("+");
    }

    public static string FormatNegativeValue(this string self)
    {
        return self.AppendAhead("-");
    }

    public static IList<Award> FilterIn(this IList<Award> self, SGItemType itemType)
    {
        return self.Stream().Filter(award => award.Model.ItemType == itemType).ToList();
    }

    public static IList<Award> FilterNotIn(this IList<Award> self, SGItemType itemType)
    {
        return self.Stream().Filter(award => award.Model.ItemType != itemType).ToList();
    }

    public static string GetShowPosStr(this FF.Common.Pos self)
    {
        // Example: Col 3, Row 7 gives "(3,7)".
        return self.Col.ToString().Append(",").Append(self.Row).IncludeInBracket();
    }

    public static string GetLegionPositionName(this LegionPosition position)
    {
        // The localization key is "LEGION_POSITION_" plus the enum name.
        return (string)Local.Ins["LEGION_POSITION_" + position.GetName()];
    }

    public static string GetProsperityStr(long num,long maxNum)
    {
        // A ratio above 0.8 is green, above 0.3 orange, otherwise red; 50 of 100 (0.5) shows
        // orange "50" followed by "/100".
        float f = (float)(num) / (float)(maxNum);
        Color c = new Color(1, 0, 0,1);
        if (f > 0.8)
        {
            c = Qualitys.GetColor(Quality.GREEN);
        }
        else if (f > 0.3)
        {
            c = Qualitys.GetColor(Quality.ORANGE);
        }
        return num.ToString().FormatColor(c).AppendSlash().Append(maxNum);
    }

    public static double ConvertEffectiveDigit(this int self, int digitNum = 2)
    {
        // Divides by 100 and rounds, e.g. 1234 gives 12.34; with digitNum 0, 1250 gives 12.5,
        // which rounds away from zero to 13.
        return Math.Round((double)self / 100, digitNum, MidpointRounding.AwayFromZero);
    }

    public static Quality GetQuality(this ItemModel model)
    {
        // Casts by item type; fighter quality is converted through its int value, and any
        // unmatched model defaults to WHITE.
        if (model.ItemType == SGItemType.GOODS)
        {
            return ((GoodsModel)model).Quality;
        }
        else if (model.ItemType == SGItemType.RESOURCES)
        {
            return ((ResourcesModel)model).Quality;
        }
        else if (model.ItemType == SGItemType.EQUIP)
        {
            return ((EquipModel)model).Quality;
        }
        else if (model.ItemType.IsIn(SGItemType.SOLDIER, SGItemType.GENERAL))
        {
            return ((FighterModel)model).Quality.ToInt().ToEnum<Quality>();
        }
        else if (model is ExpModel)
        {
            return ((ExpModel)model).Quality;
        }
        else if (model is EscortCarModel)
        {
            return ((EscortCarModel)model).Quality;
        }
        return Quality.WHITE;
    }

    public static void DebugInEditor(this object self, string str, params object[] args)
    {
    }

    public static void ShowErrorInEditor(this object self, string str, params object[] args)
    {
    }

    public static bool IsStrNotBlank(this String self)
    {
        // Also rejects the literal text "null".
        return self.IsNotBlank() && self != "null";
    }


    private static HashSet<GoodsType> GoodsTypeSet { get; set; }

    /// <summary>
    /// 设置是否展示格子特效
    /// </summary>
    public static bool IsShowGridEffect(this ItemModel self)
    {
        // Filled on first use from a comma-separated localized entry, and refilled whenever it is
        // blank.
        if (GoodsTypeSet.IsBlank())
        {
            GoodsTypeSet = "COMMON_SHOW_EFFECT_GOODS_TYPE".GetLan().Split(',').Stream().Map<GoodsType>(ToEnum<GoodsType>).ToSet();
        }

        // Soldiers and equipment always show the effect, goods only if their type is in the set,
        // and all other items never do.
        if (self.ItemType == SGItemType.SOLDIER)
        {
            return true;
        }

        if (self.ItemType == SGItemType.EQUIP)
        {
            return true;
        }

        if (self.ItemType == SGItemType.GOODS)
        {
            GoodsModel gm = (GoodsModel)self;
            return GoodsTypeSet.Contains(gm.GoodsType);
        }

        return false;
    }

    // 获得字符串的最后一位
    public static string GetLastChar(this String self)
    {
        if(self.IsNotBlank())
        {
            return self[self.Length - 1].ToString();
        }

        return string.Empty;
    }

    private static bool sRandomSeeded;

    public static int Random(int minValue, int maxValue)
    {
        // The first call seeds Unity's generator from the game clock modulo 10000; later calls
        // reuse that sequence, and the int Range excludes maxValue.
        if (!sRandomSeeded)
        {
            UnityEngine.Random.InitState((GameClock.GameTime % 10000L).ToInt());
            sRandomSeeded = true;
        }
        return UnityEngine.Random.Range(minValue, maxValue);
    }

    //将毫秒转换成分钟，向上取整
    public static int GetMinuteNum(this Int64 time)
    {
        // Double division then ceiling, e.g. 60001 ms gives 2 and 0 gives 0.
        return (int)Math.Ceiling(time / 60000d);
    }

    public static int ToInt(this Int64 self)
    {
        // Convert.ToInt32 throws OverflowException outside the int range.
        return System.Convert.ToInt32(self);
    }

    public static Int32 CeilToInt(this Single self)
    {
        return Mathf.CeilToInt(self);
    }

    public static Int32 ToInt(this Single self)
    {
        // Floors rather than truncating, so -1.5 gives -2.
        return Mathf.FloorToInt(self);
    }

    public static string UpperFirstChar(this string self)
    {
        if (self.IsBlank())
        {
            return string.Empty;
        }
        var ch = self[0].ToString();
        return ch.ToUpper() + self.Substring(1);
    }

    public static T As<T>(this object self)
    {
        return (T)self;
    }

    public static int ToInt(this string self)
    {
        return Convert.ToInt32(self);
    }

    public static float ToFloat(this string self)
    {
        return Convert.ToSingle(self);
    }

    public static Int64 ToLong(this string self)
    {
        return Convert.ToInt64(self);
    }

    public static bool ToBool(this string self)
    {
        // Blank input gives false; otherwise Convert.ToBoolean accepts "true" or "false" in any
        // case and throws on other text.
        return self.IsNotBlank() && Convert.ToBoolean(self);
    }

    public static int ToInt(this bool self)
    {
        return Convert.ToInt32(self);
    }
}
