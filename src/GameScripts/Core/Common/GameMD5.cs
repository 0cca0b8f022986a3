/*
 * Computes MD5 digests as lowercase hexadecimal strings, either from raw bytes or from a string
 * encoded with the given Encoding.
 */
using System;
using System.Security.Cryptography;
using FF.IOC.Injection;
using System.Text;

namespace Assets.Src.Core.Common
{
	public static class GameMD5
	{
		public static string Make (byte [] bytes)
		{
			MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
			byte [] hashBytes = provider.ComputeHash(bytes, 0, bytes.Length);
			string md5 = string.Empty;
			for (int i = 0; i < hashBytes.Length; i++) {
				// Each byte becomes two hex digits; PadLeft keeps 0x0a as "0a" rather than "a".
				md5 += Convert.ToString(hashBytes [i], 16).PadLeft(2, '0');
			}
			return md5.PadLeft(32, '0');
		}

		public static string Make (string str,Encoding encoding)
		{
			string value = str.ToString();
			byte [] bytes = encoding.GetBytes(value);
			return Make(bytes);
		}
	}
}
