/*
 * Updates the running application from a NavBox network share. It reads the NavTracker.application
 * manifests under the Telrovel and AVCS NTW folders of \\host, keeps the higher version, and goes
 * on only if that version is newer than the executing assembly. The chosen NTW folder is copied
 * into a NavTracker-install folder under the temp path. The base class then writes a numbered
 * batch file in temp that starts the copied manifest once NavTracker.exe has exited. On the UI
 * thread a dialog is shown, then the script is started and the application shut down.
 */
using ZalroVan.UI.Controls;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace ZalroVan.OfflineTransport
{
    internal class ApplicationFromNavBoxUpdater : ApplicationViaOfflineTransportUpdater
    {
        private const string NavTrackerApplicationFileName = "NavTracker.application";
        private const string ManifestFileRelativePathTelrovel = @"ENC\Telrovel\INFO\NTW\NavTracker.application";
        private const string ManifestFileRelativePathAvcs = @"ENC\AVCS\INFO\NTW\NavTracker.application";
        private const string TempNavTrackerInstallDirectoryRelativePath = @"NavTracker-install";
        private const string InstallBatFileNameTemplate = @"navtracker-install{0}.bat";

        public static void CheckAndUpdate(string navBoxHostName)
        {
            // Every failure ends in the empty catch, including an unreachable share or a missing
            // Application.Current, so a failed check leaves the application running unchanged.
            try
            {
                // Clears script files left from earlier runs so CreateBatFile can reuse the same
                // numbered names.
                RemoveBatFiles();

                var latestVersion = default(Version);
                var isAvcsVersion = false;

                var manifestFilePath = Path.Combine(@"\\" + navBoxHostName, ManifestFileRelativePathTelrovel);

                if (File.Exists(manifestFilePath))
                {
                    latestVersion = GetVersionFromManifest(manifestFilePath);
                }

                var manifestFilePathAvcs = Path.Combine(@"\\" + navBoxHostName, ManifestFileRelativePathAvcs);

                if (File.Exists(manifestFilePathAvcs))
                {
                    var versionAvcs = GetVersionFromManifest(manifestFilePathAvcs);
                    if ((default(Version) == latestVersion) || ((default(Version) != versionAvcs) && (latestVersion < versionAvcs)))
                    {
                        latestVersion = versionAvcs;
                        isAvcsVersion = true;
                    }
                }

                if (default(Version) == latestVersion)
                {
                    return;
                }

                if (latestVersion <= Assembly.GetExecutingAssembly().GetName().Version)
                {
                    return;
                }

                var navTrackerInstallDirectoryPath = Path.Combine(Path.GetTempPath(), TempNavTrackerInstallDirectoryRelativePath);

                // If we've somehow (unlikely) left the NavTracker-install directory in the temp folder earlier - remove it for sure.
                if (Directory.Exists(navTrackerInstallDirectoryPath))
                {
                    Directory.Delete(navTrackerInstallDirectoryPath, true);
                }

                // The whole directory holding the chosen manifest is copied, subfolders included,
                // so the launched copy has everything that sat beside it on the share.
                Copy(Path.GetDirectoryName(Path.Combine(@"\\" + navBoxHostName, (isAvcsVersion ? ManifestFileRelativePathAvcs : ManifestFileRelativePathTelrovel))), navTrackerInstallDirectoryPath);

                // CreateBatFile fills the {0} in the template with 0 to 15 and returns null when
                // none of those names could be written.
                var batFilePath = CreateBatFile(Path.Combine(Path.GetTempPath(), InstallBatFileNameTemplate), Path.Combine(navTrackerInstallDirectoryPath, NavTrackerApplicationFileName));
                if (null == batFilePath)
                {
                    return;
                }

                var dispatcher = Application.Current.Dispatcher;

                if (null == dispatcher)
                {
                    return;
                }

                // Invoke blocks until the dialog closes. Shutting down afterwards lets the
                // script's wait loop see NavTracker.exe gone and start the install.
                dispatcher.Invoke(() =>
                {
                    var newVersionAvailable = new NewVersionAvailableMessage();
                    newVersionAvailable.ShowDialog();
                    Process.Start(batFilePath);
                    Application.Current.Shutdown();
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tries the same 16 numbered names that CreateBatFile can produce, ignoring files that are
        /// absent or locked.
        /// </summary>
        private static void RemoveBatFiles()
        {
            for (int i = 0; i < 16; i++)
            {
                try
                {
                    File.Delete(Path.Combine(Path.GetTempPath(), string.Format(InstallBatFileNameTemplate, i)));
                }
                catch (Exception)
                {
                }
            }
        }

        private static void Copy(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget);
        }

        /// <summary>
        /// Creates the target, overwrites same-named files and recurses into each subdirectory;
        /// target content not present in the source is left in place.
        /// </summary>
        private static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
