/*
 * Converts between byte arrays and uppercase hexadecimal text, two characters per byte.
 */
using System;
using System.Text;

namespace ZalroVan.Auxiliary
{
	internal static class HexStringHelper
	{
		public static string ByteArrayToString(byte[] ba)
		{
			StringBuilder hex = new StringBuilder(ba.Length * 2);
			foreach (byte b in ba)
				hex.AppendFormat("{0:x2}", b);
			
			// Each byte is formatted as a lowercase pair and the whole string uppercased, so bytes
			// 0x0A, 0xFF give "0AFF".
			return hex.ToString().ToUpper();
		}

		public static byte[] StringToByteArray(string hex)
		{
			if (string.IsNullOrEmpty(hex))
				throw new ArgumentException("Invalid parameter");

			int numChars = hex.Length;
			byte[] bytes = new byte[numChars / 2];
			// An odd-length string makes Substring throw on its final single character.
			for (int i = 0; i < numChars; i += 2)
				bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);

			return bytes;
		}
	} 
}
