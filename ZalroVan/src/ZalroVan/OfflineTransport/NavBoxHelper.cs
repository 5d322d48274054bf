/*
 * Reads NavBox connection details from a plugged-in USB stick, using a WMI walk from USB disk
 * drives through partitions to logical volumes. The first volume that has the NavSync.db3 marker,
 * a serial number and NavBoxInfo.xml gets that file loaded, with the text of the token file added
 * when present. Any exception yields null.
 */
using System;
using System.IO;
using System.Management;
using NavBox.ConfigUtil;

namespace ZalroVan.OfflineTransport
{
    internal class NavBoxHelper
    {
        private const string NavBoxFileRelativePath = @"INFO\TELROVEL\Setup\NavBox\NavBoxInfo.xml";
        private const string NavBoxTokenFileRelativePath = @"INFO\TELROVEL\Setup\NavBox\APICredentials";

        public static NavBoxInfo GetNavBoxInfoFromNavStick()
        {
            try
            {

                foreach (var physicalDrive in new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive where InterfaceType='USB'").Get())
                {
                    foreach (var logicalDrive in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + physicalDrive["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get())
                    {
                        foreach (var volume in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + logicalDrive["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get())
                        {
                            var root = $@"{volume["Name"]}{Path.DirectorySeparatorChar}";

                            // Volumes that fail a check are skipped rather than ending the search,
                            // so a later stick can still match.
                            if (!File.Exists($@"{root}INFO\TELROVEL\InternalDB\NavSync.db3")) continue;
                            var serialNumber = NavSyncTransport.ExtractSerialNumber(physicalDrive);
                            if (serialNumber == null) continue;
                            var navBoxInfoPath = Path.Combine(root, NavBoxFileRelativePath);
                            if (!File.Exists(Path.Combine(navBoxInfoPath)))
                            {
                                continue;
                            }
                            // The first qualifying volume ends the search even if Load gives null,
                            // and that null is returned.
                            var result = NavBoxInfo.Load(navBoxInfoPath);
                            var navBoxTokenPath = Path.Combine(root, NavBoxTokenFileRelativePath);
                            // the token is kept in the auxiliary file APICredentials beside NavBoxInfo.xml
                            if (File.Exists(Path.Combine(navBoxTokenPath))
                                && result != null)
                            {
                                // The whole file text becomes the token unchanged, including any
                                // trailing newline.
                                result.Token = File.ReadAllText(navBoxTokenPath);
                            }
                            return result;
                        }
                    }
                }
                // No USB volume qualified.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
