/*
 * Builds port files in the binary layout the reader expects and checks the reader against them,
 * against the shipped resource, and against the back end's delta updates. PortsFile writes each
 * port as two doubles for latitude and longitude, followed by the name and the country. Each
 * string is written as UTF-8 bytes after a one-byte length. FileId names a file to the back end by
 * its SHA-256 hash. The online test takes the signed-in transport from OnlineSession and brings an
 * early local copy up to date delta by delta.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xunit;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Ports;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.NavTools
{
    /// <summary>
    /// The go-to-port search's ports: the binary ports file read, and the local copy brought up to
    /// date by the back end's deltas, as PortDataLoader does it through the transport.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class PortsTests
    {
        /// <summary>
        /// The one-byte length caps each string at 255 UTF-8 bytes. For example, "København" is 9
        /// characters but 10 bytes, because ø takes two.
        /// </summary>
        private static byte[] PortsFile(params (double Latitude, double Longitude, string Name, string Country)[] ports)
        {
            using (var stream = new MemoryStream())
            {
                // leaveOpen keeps the stream usable once the writer is disposed; disposing the
                // writer flushes it before ToArray reads the bytes.
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    foreach (var port in ports)
                    {
                        writer.Write(port.Latitude);
                        writer.Write(port.Longitude);
                        foreach (var text in new[] { port.Name, port.Country })
                        {
                            var bytes = Encoding.UTF8.GetBytes(text);
                            // The length is a byte count, not a character count, so it must be
                            // taken from the encoded bytes.
                            writer.Write((byte)bytes.Length);
                            writer.Write(bytes);
                        }
                    }
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// CallerFilePath supplies this source file's path, so the resource is found relative to
        /// the source tree and not to the test's working directory.
        /// </summary>
        private static string ResourcePath(string name, [CallerFilePath] string here = null) =>
            Path.Combine(Path.GetDirectoryName(here), "../../../ZalroVan/src/ZalroVan/Assets/Resources", name);

        /// <summary>
        /// The back end identifies a ports file by its SHA-256 hash as HashHelper computes it, so
        /// any byte difference gives a different id.
        /// </summary>
        private static string FileId(byte[] data) => HashHelper.ComputeSha256Async(new MemoryStream(data));

        [Fact]
        public void PortsFileIsReadSortedByTitleAndATruncatedOneIsRefused()
        {
            var data = PortsFile((59.44, 24.75, "Tallinn", "Estonia"), (-33.91, 18.43, "Cape Town", "South Africa"), (55.69, 12.6, "København", "Danmark"));

            var ports = PortsDataReader.ReadPortsFromStream(new MemoryStream(data));

            // Titles are "Name (Country)", and the list comes back sorted by title rather than in
            // file order: Cape Town, København, Tallinn.
            Assert.Equal(new[] { "Cape Town (South Africa)", "København (Danmark)", "Tallinn (Estonia)" }, ports.Select(p => p.Title));
            Assert.Equal("København", ports[1].Name);
            Assert.Equal(-33.91, ports[0].Location.Latitude);
            Assert.Equal(18.43, ports[0].Location.Longitude);
            // Cutting the last three bytes leaves the final country string short of its stated
            // length. The reader then returns null for the whole file rather than a partial list.
            Assert.Null(PortsDataReader.ReadPortsFromStream(new MemoryStream(data, 0, data.Length - 3)));
        }

        [Fact]
        public void ShippedPortsResourceIsAPortsFile()
        {
            var ports = PortsDataReader.ReadPortsFromStream(File.OpenRead(ResourcePath("ports.txt")));

            // The shipped file must hold more than 100 ports and place Rotterdam north-east of
            // latitude 51, longitude 4.
            Assert.True(ports.Count > 100);
            Assert.Contains(ports, p => p.Title == "Rotterdam (Netherlands)" && p.Location.Latitude > 51 && p.Location.Longitude > 4);
        }

        [Fact]
        public void LocalPortsFileIsUpdatedByTheDeltasOrReplacedWhenUnknown()
        {
            var transport = OnlineSession.SignedIn();
            // The back end's first version: the seed's ports without a later version.
            var local = PortsFile((51.95, 4.14, "Rotterdam", "Netherlands"), (53.54, 9.97, "Hamburg", "Germany"),
                (50.9, -1.4, "Southampton", "United Kingdom"), (49.48, 0.11, "Le Havre", "France"), (44.41, 8.93, "Genoa", "Italy"),
                (43.3, 5.37, "Marseille", "France"), (59.33, 18.07, "Stockholm", "Sweden"));

            var updates = transport.GetPortDatabaseUpdates(FileId(local));
            Assert.NotEqual(FileId(local), updates.CurrentDatabaseFileId);
            Assert.Single(updates.DeltasFileIds);
            foreach (var deltaId in updates.DeltasFileIds)
                local = Delta.Apply(local, transport.GetPortsDatabaseFile(deltaId));

            // After the deltas, the local bytes hash to the current id. The port count rises from
            // 7 to 9, and Tallinn is among the new ports.
            Assert.Equal(updates.CurrentDatabaseFileId, FileId(local));
            var ports = PortsDataReader.ReadPortsFromStream(new MemoryStream(local));
            Assert.Equal(9, ports.Count);
            Assert.Contains(ports, p => p.Title == "Tallinn (Estonia)");

            // A client without a known file gets no deltas but the whole current file, and one
            // that is up to date gets nothing to do.
            var fresh = transport.GetPortDatabaseUpdates(string.Empty);
            // An empty file id gets no deltas; the current file id is all the client is given.
            Assert.Empty(fresh.DeltasFileIds);
            // The current file downloaded whole is byte-for-byte the copy built from the deltas.
            Assert.Equal(local, transport.GetPortsDatabaseFile(fresh.CurrentDatabaseFileId));
            // Asking again with the now current hash yields no deltas.
            Assert.Empty(transport.GetPortDatabaseUpdates(FileId(local)).DeltasFileIds);
        }
    }
}
