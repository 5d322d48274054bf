using System.IO;

namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Binary delta between two versions of a file, as the catalog server publishes them: the
    /// length of the data it applies to, then commands up to the end, each a byte and its values
    /// (little-endian): 0 = copy (offset, length) from the old data, 1 = insert (length, bytes).
    /// </summary>
    public static class Delta
    {
        private const byte CopyCommand = 0;
        private const byte InsertCommand = 1;

        /// <summary>
        /// Builds the new data from the old and the delta; a delta made for other data throws.
        /// </summary>
        public static byte[] Apply(byte[] data, byte[] delta)
        {
            using (var reader = new BinaryReader(new MemoryStream(delta)))
            using (var result = new MemoryStream())
            {
                if (reader.ReadInt32() != data.Length)
                    throw new InvalidDataException("The delta is for other data");

                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    switch (reader.ReadByte())
                    {
                        case CopyCommand:
                            var offset = reader.ReadInt32();
                            var length = reader.ReadInt32();
                            if (offset < 0 || length < 0 || offset + length > data.Length)
                                throw new InvalidDataException("Copy outside the data");
                            result.Write(data, offset, length);
                            break;
                        case InsertCommand:
                            var count = reader.ReadInt32();
                            var bytes = reader.ReadBytes(count);
                            if (bytes.Length != count)
                                throw new InvalidDataException("Insert past the end of the delta");
                            result.Write(bytes, 0, count);
                            break;
                        default:
                            throw new InvalidDataException("Unknown delta command");
                    }
                }
                return result.ToArray();
            }
        }
    }
}
