/*
 * Saves a NavBoxInfo to a temporary folder and loads it back, checking every field that was set,
 * the UTC install time included. It also checks that a Token left unset loads as null and that
 * loading a missing file throws a plain Exception.
 */
using System;
using System.IO;
using NavBox.ConfigUtil;
using Xunit;

namespace ZalroVan.Tests.ServiceMode
{
    /// <summary>
    /// NavBoxInfo.xml as the config utility writes it to the NavStick and the program and the
    /// troubleshooting model read it.
    /// </summary>
    public sealed class NavBoxInfoTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory("navbox-info-").FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ConfigUtilityWritesWhatTheProgramReads()
        {
            var path = Path.Combine(_folder, "NavBoxInfo.xml");
            new NavBoxInfo
            {
                Version = "4.2", Installed = new DateTime(2024, 3, 1, 12, 30, 0, DateTimeKind.Utc), SysID = "NB-0042",
                HostName = "navbox-42", AccessCode = "code", UsbSerialNumber = "1520070320785306293851",
            }.Save(path);

            var info = NavBoxInfo.Load(path);

            Assert.Equal(("4.2", "NB-0042", "navbox-42", "code", "1520070320785306293851"), (info.Version, info.SysID, info.HostName, info.AccessCode, info.UsbSerialNumber));
            Assert.Equal(new DateTime(2024, 3, 1, 12, 30, 0, DateTimeKind.Utc), info.Installed);
            Assert.Null(info.Token);
            // Assert.Throws demands the exact type, so a subclass such as FileNotFoundException
            // would fail this test.
            Assert.Throws<Exception>(() => NavBoxInfo.Load(Path.Combine(_folder, "missing.xml")));
        }
    }
}
