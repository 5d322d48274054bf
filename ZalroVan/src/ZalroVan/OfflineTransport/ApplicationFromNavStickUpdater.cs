/*
 * Updates the running application from a USB stick. It locates the stick by its NavSync.db3
 * marker, reads INFO\NTW\NavTracker.application there, and goes on only if the manifest version is
 * newer than the executing assembly. Unlike the NavBox path, nothing is copied. The base class
 * writes a numbered install script into the stick's INFO\NTW folder that starts the manifest on
 * the stick after NavTracker.exe exits. On the UI thread a dialog is shown, then the script is
 * started and the application shut down.
 */
using ZalroVan.UI.Controls;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows;

namespace ZalroVan.OfflineTransport
{
    internal class ApplicationFromNavStickUpdater : ApplicationViaOfflineTransportUpdater
    {
        private const string ManifestFileRelativePath = @"INFO\NTW\NavTracker.application";
        private const string InstallBatFileRelativePathTemplate = @"INFO\NTW\install{0}.bat";

        public static void CheckAndUpdate()
        {
            try
            {

                string navstickRoot;

                if (!FindNavStick(out navstickRoot))
                {
                    return;
                }

                // Old scripts are removed before the manifest checks, so they are cleared even
                // when no update follows.
                RemoveBatFiles(navstickRoot);

                var manifestFilePath = Path.Combine(navstickRoot, ManifestFileRelativePath);

                if (!File.Exists(manifestFilePath))
                {
                    return;
                }

                var latestVersion = GetVersionFromManifest(manifestFilePath);

                // *.application file in the navstick not found or has incorrect content
                if (default(Version) == latestVersion)
                {
                    return;
                }

                // Equal versions count as up to date; only a strictly higher manifest version
                // continues.
                if (latestVersion <= Assembly.GetExecutingAssembly().GetName().Version)
                {
                    return;
                }

                // The script is written on the stick itself, so the stick must be writable; a null
                // result means all 16 numbered names failed.
                var batFilePath = CreateBatFile(Path.Combine(navstickRoot, InstallBatFileRelativePathTemplate), Path.Combine(navstickRoot, ManifestFileRelativePath));
                if (null == batFilePath)
                {
                    return;
                }

                var dispatcher = Application.Current.Dispatcher;

                if (null == dispatcher)
                {
                    return;
                }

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
        /// Walks WMI from USB disk drives to their partitions and then to their logical disks. It
        /// returns the first volume, such as E:\, that holds INFO\TELROVEL\InternalDB\NavSync.db3.
        /// On false, root still holds the last volume probed, so callers go by the return value.
        /// </summary>
        private static bool FindNavStick(out string root)
        {

            root = null;
            foreach (var physicalDrive in new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive where InterfaceType='USB'").Get())
            {
                foreach (var logicalDrive in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + physicalDrive["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get())
                {
                    foreach (var volume in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + logicalDrive["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get())
                    {
                        root = $@"{volume["Name"]}{Path.DirectorySeparatorChar}";

                        if (File.Exists(root + @"INFO\TELROVEL\InternalDB\NavSync.db3"))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static void RemoveBatFiles(string navstickRoot)
        {
            for (int i = 0; i < 16; i++)
            {
                try
                {
                    File.Delete(Path.Combine(navstickRoot, string.Format(InstallBatFileRelativePathTemplate, i)));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
