using System;
using System.IO;
using System.Runtime.Caching;
using System.Security.Cryptography;
using System.Text;

namespace MapControl.Caching
{
    /// <summary>
    /// The tile cache. Byte arrays (encoded images) are kept in memory for a while after their
    /// last use and as files in a folder until their absolute expiration, so that tiles seen in an
    /// earlier run are shown again without a connection. Other values stay in memory only.
    /// </summary>
    public class ImageFileCache : MemoryCache
    {
        private static readonly TimeSpan MemorySlidingExpiration = TimeSpan.FromMinutes(10);

        private readonly string _folder;

        public ImageFileCache(string folder) : base("ImageFileCache")
        {
            _folder = folder;
        }

        public override object Get(string key, string regionName = null)
        {
            var value = base.Get(key, regionName);
            var path = GetPath(key);

            try
            {
                // A file's last write time is its entry's expiration.
                if (value == null && File.Exists(path) && DateTime.UtcNow < File.GetLastWriteTimeUtc(path))
                {
                    value = File.ReadAllBytes(path);
                    base.Set(key, value, new CacheItemPolicy { SlidingExpiration = MemorySlidingExpiration }, regionName);
                }
            }
            catch (Exception)
            {
                // An unreadable file counts as missing.
            }

            return value;
        }

        public override void Set(string key, object value, CacheItemPolicy policy, string regionName = null)
        {
            var buffer = value as byte[];
            if (buffer == null)
            {
                base.Set(key, value, policy, regionName);
                return;
            }

            base.Set(key, value, new CacheItemPolicy { SlidingExpiration = MemorySlidingExpiration }, regionName);

            try
            {
                var path = GetPath(key);
                Directory.CreateDirectory(_folder);
                File.WriteAllBytes(path, buffer);
                File.SetLastWriteTimeUtc(path, policy.AbsoluteExpiration.UtcDateTime);
            }
            catch (Exception)
            {
                // Without a writable folder the entry is kept in memory only.
            }
        }

        public override object Remove(string key, string regionName = null)
        {
            var path = GetPath(key);
            if (File.Exists(path))
                File.Delete(path);

            return base.Remove(key, regionName);
        }

        /// <summary>
        /// Keys are addresses, too long and too free for file names, so a file is named by the
        /// SHA-1 of its key.
        /// </summary>
        private string GetPath(string key)
        {
            using (var sha1 = SHA1.Create())
            {
                return Path.Combine(_folder, BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", ""));
            }
        }
    }
}
