// Stands in for the FileCache library (namespace FileCache) that the program keeps its object
// cache with: a cache on disk with a size limit, optional Gzip compression and an optional key.
// The files are kept by the FileCache package (System.Runtime.Caching.FileCache); this layer
// compresses and encrypts each value before it is stored there.
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Caching;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace FileCache
{
    public enum CompressionType
    {
        None,
        Gzip
    }

    public class FileCache
    {
        private readonly System.Runtime.Caching.FileCache _cache;
        private CompressionType _compression;
        private byte[] _key;

        public FileCache(string folder)
        {
            _cache = new System.Runtime.Caching.FileCache(folder);
        }

        /// <summary>
        /// Sets the size limit in bytes (negative: none), the compression and the key (null: values
        /// are stored unencrypted).
        /// </summary>
        public void Initialize(long maxSize, CompressionType compression, byte[] key = null)
        {
            _cache.MaxCacheSize = maxSize < 0 ? long.MaxValue : maxSize;
            _compression = compression;
            _key = key;
        }

        /// <summary>
        /// Returns null for a missing entry and for one that this key cannot read (another user's).
        /// </summary>
        public object Get(string key)
        {
            var value = _cache.Get(key);
            if (!IsPacking || !(value is byte[] data))
                return value;

            try
            {
                return Unpack(data);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Set(string key, object value, DateTimeOffset absoluteExpiration)
        {
            _cache.Set(key, IsPacking ? Pack(value) : value, absoluteExpiration);
        }

        public void Set(CacheItem item, CacheItemPolicy policy)
        {
            _cache.Set(new CacheItem(item.Key, IsPacking ? Pack(item.Value) : item.Value, item.RegionName), policy);
        }

        private bool IsPacking => _compression != CompressionType.None || _key != null;

        private byte[] Pack(object value)
        {
            var data = new MemoryStream();
            using (var stream = _compression == CompressionType.Gzip ? new GZipStream(data, CompressionMode.Compress, true) : (Stream)data)
                new BinaryFormatter().Serialize(stream, value);
            if (_key == null)
                return data.ToArray();

            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(_key, aes.IV))
            {
                var encrypted = encryptor.TransformFinalBlock(data.ToArray(), 0, (int)data.Length);
                var result = new byte[aes.IV.Length + encrypted.Length];
                aes.IV.CopyTo(result, 0);
                encrypted.CopyTo(result, aes.IV.Length);
                return result;
            }
        }

        private object Unpack(byte[] data)
        {
            if (_key != null)
            {
                using (var aes = Aes.Create())
                {
                    var iv = new byte[aes.BlockSize / 8];
                    Array.Copy(data, iv, iv.Length);
                    using (var decryptor = aes.CreateDecryptor(_key, iv))
                        data = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }

            using (var memory = new MemoryStream(data))
            using (var stream = _compression == CompressionType.Gzip ? new GZipStream(memory, CompressionMode.Decompress) : (Stream)memory)
                return new BinaryFormatter().Deserialize(stream);
        }
    }
}
