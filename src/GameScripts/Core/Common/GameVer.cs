/*
 * Represents a four-part version, three numeric segments plus a build number, built only through
 * factory methods that clamp every part to zero or more. ForString parses a separated string; in
 * short form it treats the third segment as the third number times 1000 plus the build number,
 * which ToShortString reverses. Equality, hashing and the ordering operators compare the parts in
 * order from first to build number, and + and - work part by part.
 */
using System;
using FF.Common;
using UnityEngine;

namespace Assets.Src.Core.Common
{
	public class GameVer
	{
		private GameVer ()
		{
		}

		/// <summary>
		/// 版本号第一段
		/// </summary>
		public int Ver1 {
			get { return mV1; }
		}

		/// <summary>
		/// 版本号第二段
		/// </summary>
		public int Ver2 {
			get { return mV2; }
		}

		/// <summary>
		/// 版本号第三段
		/// </summary>
		public int Ver3 {
			get { return mV3; }
		}

		/// <summary>
		/// 版本补丁号
		/// </summary>
		public int BuildNum {
			get { return mBuildNum; }
		}

		public static GameVer ForValues (int v1, int v2, int v3, int buildNum)
		{
			GameVer newVer = new GameVer ();
			newVer.mV1 = Mathf.Clamp (v1, 0, int.MaxValue);
			newVer.mV2 = Mathf.Clamp (v2, 0, int.MaxValue);
			newVer.mV3 = Mathf.Clamp (v3, 0, int.MaxValue);
			newVer.mBuildNum = Mathf.Clamp (buildNum, 0, int.MaxValue);
			return newVer;
		}

		public static GameVer ForString (string str, char s = '.', bool shortVer = true)
		{
			// Blank input yields version 0.0.0.0.
			if (str.IsBlank ())
				return GameVer.ForValues (0, 0, 0, 0);
			string[] temp = str.Split (s);
			int[] tver = temp.MapToArray (int.Parse);
			int v1 = tver.Length < 1 ? 0 : tver [0];
			int v2 = tver.Length < 2 ? 0 : tver [1];
			int v3 = tver.Length < 3 ? 0 : tver [2];
			int buildNum = tver.Length < 4 ? 0 : tver [3];
			if (shortVer) {
				// In short form, "1.2.3045" gives v3 3 and build 45, and any fourth segment is
				// overwritten.
				buildNum = v3 % 1000;
				v3 /= 1000;
			}
			return GameVer.ForValues (v1, v2, v3, buildNum);
		}

		/// <summary>
		/// 复制属性
		/// </summary>
		/// <param name="ver">Ver.</param>
		public void As (GameVer ver)
		{
			this.mV1 = ver.mV1;
			this.mV2 = ver.mV2;
			this.mV3 = ver.mV3;
			this.mBuildNum = ver.mBuildNum;
		}

		#region System.Object implements

		public override int GetHashCode ()
		{
			return CommonUtils.ComputeHashCode (this.Ver1, this.Ver2, this.Ver3, this.BuildNum);
		}

		public override bool Equals (object obj)
		{
			if (obj is GameVer) {
				if (object.ReferenceEquals (this, obj))
					return true;
				GameVer other = (GameVer)obj;
				return
					this.Ver1 == other.Ver1 &&
				this.Ver2 == other.Ver2 &&
				this.Ver3 == other.Ver3 &&
				this.BuildNum == other.BuildNum;
			} else {
				return false;
			}
		}

		#endregion

		#region Operator override

		public static bool operator == (GameVer l, GameVer r)
		{
			// Two nulls are equal, and a null left side never equals a non-null right side.
			if (object.ReferenceEquals (l, null))
				return object.ReferenceEquals (r, null);
			return l.Equals (r);
		}

		public static bool operator != (GameVer l, GameVer r)
		{
			return !(l == r);
		}

		public static bool operator > (GameVer l, GameVer r)
		{
			// Compares part by part and decides at the first part that differs; if all parts are
			// equal it returns false.
			if (l.Ver1 != r.Ver1)
				return l.Ver1 > r.Ver1;
			if (l.Ver2 != r.Ver2)
				return l.Ver2 > r.Ver2;
			if (l.Ver3 != r.Ver3)
				return l.Ver3 > r.Ver3;
			if (l.BuildNum != r.BuildNum)
				return l.BuildNum > r.BuildNum;
			return false;
		}

		public static bool operator >= (GameVer l, GameVer r)
		{
			// Equals is true when all four parts match, so this only adds the equal case to the >
			// logic.
			if (l.Equals (r))
				return true;
			if (l.Ver1 != r.Ver1)
				return l.Ver1 > r.Ver1;
			if (l.Ver2 != r.Ver2)
				return l.Ver2 > r.Ver2;
			if (l.Ver3 != r.Ver3)
				return l.Ver3 > r.Ver3;
			if (l.BuildNum != r.BuildNum)
				return l.BuildNum > r.BuildNum;
			return false;
		}

		public static bool operator < (GameVer l, GameVer r)
		{
			if (l.Ver1 != r.Ver1)
				return l.Ver1 < r.Ver1;
			if (l.Ver2 != r.Ver2)
				return l.Ver2 < r.Ver2;
			if (l.Ver3 != r.Ver3)
				return l.Ver3 < r.Ver3;
			if (l.BuildNum != r.BuildNum)
				return l.BuildNum < r.BuildNum;
			return false;
		}

		public static bool operator <= (GameVer l, GameVer r)
		{
			if (l.Equals (r))
				return true;
			if (l.Ver1 != r.Ver1)
				return l.Ver1 < r.Ver1;
			if (l.Ver2 != r.Ver2)
				return l.Ver2 < r.Ver2;
			if (l.Ver3 != r.Ver3)
				return l.Ver3 < r.Ver3;
			if (l.BuildNum != r.BuildNum)
				return l.BuildNum < r.BuildNum;
			return false;
		}

		public static GameVer operator +(GameVer l,GameVer r)
		{
			int v1=l.Ver1+r.Ver1;
			int v2=l.Ver2+r.Ver2;
			int v3=l.Ver3+r.Ver3;
			int buildNum=l.BuildNum+r.BuildNum;
			return GameVer.ForValues(v1,v2,v3,buildNum);
		}

		public static GameVer operator -(GameVer l,GameVer r)
		{
			int v1=l.Ver1-r.Ver1;
			int v2=l.Ver2-r.Ver2;
			int v3=l.Ver3-r.Ver3;
			int buildNum=l.BuildNum-r.BuildNum;
			return GameVer.ForValues(v1,v2,v3,buildNum);
		}

		#endregion

		public override string ToString ()
		{
			return ToString (true);
		}

		public string ToString (bool withBuildNum)
		{
			if (withBuildNum) {
				return string.Format ("{0}.{1}.{2}.{3}", Ver1, Ver2, Ver3, BuildNum);
			} else {
				return string.Format ("{0}.{1}.{2}", Ver1, Ver2, Ver3);
			}
		}

		public string ToString (string s)
		{
			return ToString (s, true);
		}

		public string ToString (string s, bool withBuildNum)
		{
			if (withBuildNum) {
				return string.Format ("{1}{0}{2}{0}{3}{0}{4}", s, Ver1, Ver2, Ver3, BuildNum);
			} else {
				return string.Format ("{1}{0}{2}{0}{3}", s, Ver1, Ver2, Ver3);
			}
		}

		public string ToShortString (string s = ".")
		{
			int v1 = Ver1;
			int v2 = Ver2;
			int v3 = Ver3 * 1000 + BuildNum;
			return string.Format ("{1}{0}{2}{0}{3}", s, v1, v2, v3);
		}

		private int mV1;
		private int mV2;
		private int mV3;
		private int mBuildNum;
	}
}
