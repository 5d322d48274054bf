using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.BZip2;

namespace ZalroVan.Auxiliary
{
    internal static class BZip2Helper
    {
        /// <summary>
        /// The files of a bzip2-compressed tar archive, by name, in archive order. Only regular
        /// files are taken; a name longer than 100 characters keeps its ustar prefix.
        /// </summary>
        public static Dictionary<string, byte[]> DecompressFiles(byte[] archiveData)
        {
            var files = new Dictionary<string, byte[]>();
            byte[] tar;
            using (var input = new BZip2InputStream(new MemoryStream(archiveData)))
            {
                tar = StreamHelper.StreamToByteArray(input);
            }

            var offset = 0;
            while (offset + 512 <= tar.Length && tar[offset] != 0)
            {
                var name = ReadString(tar, offset, 100);
                var prefix = ReadString(tar, offset + 345, 155);
                var size = Convert.ToInt64(ReadString(tar, offset + 124, 12).Trim(), 8);
                var type = (char)tar[offset + 156];
                offset += 512;

                if (type == '0' || type == '\0')
                {
                    var data = new byte[size];
                    Array.Copy(tar, offset, data, 0, size);
                    files[prefix.Length > 0 ? prefix + "/" + name : name] = data;
                }

                // Each entry's data is padded to whole 512-byte blocks.
                offset += (int)((size + 511) / 512 * 512);
            }

            return files;
        }

        private static string ReadString(byte[] buffer, int offset, int length)
        {
            var end = Array.IndexOf(buffer, (byte)0, offset, length);
            return Encoding.ASCII.GetString(buffer, offset, (end < 0 ? offset + length : end) - offset);
        }
    }
}
