/*
 * Reaches two protected static helpers of ApplicationViaOfflineTransportUpdater through a nested
 * subclass and runs them on a temporary folder that is deleted after each test. The manifest cases
 * show which manifests yield a version. A version is read only from an assemblyIdentity named
 * NavTracker.application, in any letter case, under an assembly root. The install-script test
 * fixes the script's path and its start, tasklist check and ending.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;

namespace ZalroVan.Tests.ServiceMode
{
    /// <summary>
    /// The steps that the updaters from the NavBox, from the NavStick and online share: the version
    /// of a NavTracker.application manifest against the program's own and the install script, on a
    /// folder the test makes.
    /// </summary>
    public sealed class ApplicationViaOfflineTransportUpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, and Dispose
        /// deletes it with everything in it.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("navtracker-update-").FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Subclassing gives the tests access to the protected static helpers without changing
        /// their visibility.
        /// </summary>
        private class Updater : ApplicationViaOfflineTransportUpdater
        {
            public static Version Version(string manifestFilePath) => GetVersionFromManifest(manifestFilePath);

            public static string InstallScript(string batFilePathTemplate, string applicationFilePath) => CreateBatFile(batFilePathTemplate, applicationFilePath);
        }

        /// <summary>
        /// The cases in order: a namespace prefix is accepted, name matching ignores case, and any
        /// other identity name, a non-assembly root, a missing version attribute or text that is
        /// not XML all give null rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("<asmv1:assembly xmlns:asmv1='urn:schemas-microsoft-com:asm.v1'><asmv1:assemblyIdentity name='NavTracker.application' version='2.5.0.7' /></asmv1:assembly>", "2.5.0.7")]
        [InlineData("<assembly><description /><assemblyIdentity name='navtracker.APPLICATION' version='3.0.0.1' /></assembly>", "3.0.0.1")]
        [InlineData("<assembly><assemblyIdentity name='OtherTool.application' version='9.0.0.0' /></assembly>", null)]
        [InlineData("<deployment><assemblyIdentity name='NavTracker.application' version='9.0.0.0' /></deployment>", null)]
        [InlineData("<assembly><assemblyIdentity name='NavTracker.application' /></assembly>", null)]
        [InlineData("no manifest", null)]
        public void ManifestGivesTheVersionOfNavTrackerOnly(string manifest, string version)
        {
            var path = Path.Combine(_folder, "NavTracker.application");
            File.WriteAllText(path, manifest);

            // A null expectation is compared as null, so the parse runs only for the cases that
            // have a version.
            Assert.Equal(version == null ? null : Version.Parse(version), Updater.Version(path));
        }

        [Fact]
        public void ManifestOfTheInstalledVersionIsNotOfferedAgain()
        {
            var path = Path.Combine(_folder, "NavTracker.application");
            File.WriteAllText(path, "<assembly><assemblyIdentity name='NavTracker.application' version='1.0.0.0' /></assembly>");

            // The updaters install a manifest only when its version is above the program's own.
            Assert.False(Updater.Version(path) > Version.Parse(VersionManager.CurrentVersion));
        }

        [Fact]
        public void InstallScriptWaitsForNavTrackerToEndThenStartsTheNewVersion()
        {
            var application = Path.Combine(_folder, "NavTracker-install", "NavTracker.application");

            // The INFO\NTW folders do not exist yet, and the returned path shows that {0} becomes
            // 0 for the first script there.
            var script = Updater.InstallScript(Path.Combine(_folder, "INFO", "NTW", "install{0}.bat"), application);

            Assert.Equal(Path.Combine(_folder, "INFO", "NTW", "install0.bat"), script);
            // The first line and the lines between the tasklist check and :CONTINUE are left
            // unchecked.
            var lines = File.ReadAllLines(script);
            Assert.Equal(":LOOP", lines[1]);
            Assert.StartsWith("tasklist /FI \"IMAGENAME eq NavTracker.exe\" /FI \"SESSION eq ", lines[2]);
            // START takes its first quoted argument as a window title, so the empty "" makes it
            // run the quoted application path.
            Assert.Equal(new[] { ":CONTINUE", $"START \"\" \"{application}\"", "EXIT" }, lines.Skip(lines.Length - 3));
        }
    }
}
