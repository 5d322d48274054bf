// Stand-in for the LZMA SDK's SevenZipHelper, which no registry serves: Compress and Decompress
// of a stream in the SDK's LZMA layout (5 bytes of coder properties, the uncompressed size as 8
// bytes little-endian, then the LZMA data), done by SharpCompress's LZMA coder.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    public static class SevenZipHelper
    {
        /// <summary>
        /// Compresses the rest of the input stream to the output stream.
        /// </summary>
        public static void Compress(Stream inStream, Stream outStream)
        {
            var data = new MemoryStream();
            inStream.CopyTo(data);
            using (var encoded = new MemoryStream())
            {
                byte[] properties;
                using (var lzma = new LzmaStream(new LzmaEncoderProperties(), false, encoded))
                {
                    properties = lzma.Properties;
                    data.Position = 0;
                    data.CopyTo(lzma);
                }
                outStream.Write(properties, 0, properties.Length);
                outStream.Write(BitConverter.GetBytes(data.Length), 0, 8);
                var bytes = encoded.ToArray();
                outStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Decompresses the rest of the input stream to the output stream.
        /// </summary>
        public static void Decompress(Stream inStream, Stream outStream)
        {
            var properties = new byte[5];
            var size = new byte[8];
            if (inStream.Read(properties, 0, 5) != 5 || inStream.Read(size, 0, 8) != 8)
                throw new InvalidDataException("LZMA header too short");
            var outSize = BitConverter.ToInt64(size, 0);
            using (var lzma = new LzmaStream(properties, inStream, -1, outSize))
            {
                lzma.CopyTo(outStream);
            }
        }
    }
}
