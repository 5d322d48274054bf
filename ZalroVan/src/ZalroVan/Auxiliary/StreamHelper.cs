/*
 * Copies a stream from its current position to the end into a byte array. Any failure returns
 * null, and the input stream is left open.
 */
using System;
using System.IO;

namespace ZalroVan.Auxiliary
{
    internal static class StreamHelper
    {
        public static byte[] StreamToByteArray(Stream input)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    input.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
