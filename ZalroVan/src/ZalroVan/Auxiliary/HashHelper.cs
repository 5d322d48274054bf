using System.IO;
using System.Security.Cryptography;

namespace ZalroVan.Auxiliary
{
	/// <summary>
	/// Provide helper function to obtain hash
	/// </summary>
	static class HashHelper
	{
		/// <summary>
		/// Reads the stream from where it stands to its end and runs synchronously despite its
		/// name.
		/// </summary>
		public static string ComputeSha256Async(Stream stream)
		{
			using (var sha256 = SHA256.Create())
			{
				return HexStringHelper.ByteArrayToString(sha256.ComputeHash(stream));
			}
		}
	}
}
