/*
 * Parses a binary ports stream into Port objects sorted by title, ignoring case and using the
 * invariant culture. Each record is two doubles, latitude then longitude, followed by the name and
 * then the country, each written as a one-byte length and that many UTF-8 bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using MapControl;
using ZalroVan.Auxiliary;

namespace ZalroVan.BL.Ports
{
    static class PortsDataReader
    {
        /// <summary>
        /// Returns null for a null stream or for any read error, such as a record cut short at the
        /// end, and discards the ports already parsed. Disposing the BinaryReader also closes the
        /// passed stream.
        /// </summary>
        public static List<Port> ReadPortsFromStream(Stream stream)
        {
            try
            {
                if (stream == null)
                    return null;

                List<Port> ports = new List<Port>();

                using (var reader = new BinaryReader(stream))
                {
                    // Uses Length and Position, so the stream must support seeking.
                    while (reader.BaseStream.Position != reader.BaseStream.Length)
                    {
                        var latitude = reader.ReadDouble();
                        var longitude = reader.ReadDouble();

                        // A single length byte limits each name to 255 UTF-8 bytes.
                        var locationNameLength = reader.ReadByte();
                        var locationName = Encoding.UTF8.GetString(reader.ReadBytes(locationNameLength), 0, locationNameLength);

                        var countryNameLength = reader.ReadByte();
                        var countryName = Encoding.UTF8.GetString(reader.ReadBytes(countryNameLength), 0, countryNameLength);

                        ports.Add(new Port(locationName, countryName, new Location(latitude, longitude)));
                    }

                    ports.Sort((info1, info2) => string.Compare(info1.Title, info2.Title, StringComparison.InvariantCultureIgnoreCase));
                }

                return ports;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
