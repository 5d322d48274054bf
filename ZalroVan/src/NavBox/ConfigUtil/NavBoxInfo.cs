/*
 * Keeps a device's install record (version, install time, identifiers, host, access code, USB
 * serial, token) and finds where it lives on a USB stick. The shared Serializer writes and reads
 * instances, as text to a file or as bytes to a stream. GetNavboxInfoPath builds the record's file
 * path. With no prefix given, it locates the stick through GetNavstickDrive and requires the
 * stick's serial to match the one passed in, then creates the folder tree with CreateDirectory.
 * GetNavstickDrive also stores the drive it finds in the static NavStickDrive, which every caller
 * shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using ZalroVan.Auxiliary;


namespace NavBox.ConfigUtil
{
    [Serializable]
    public class NavBoxInfo
    {
        public string Version;
        public DateTime Installed;
        public string SysID;

        public string HostName;
        public string AccessCode;
        public string UsbSerialNumber;
        public string Token;

        /// <summary>
        /// Set only by GetNavstickDrive: the last stick drive found, or empty after a search that
        /// found none.
        /// </summary>
        public static string NavStickDrive { get; private set; }

        public string HostNameProp
        {
            get { return HostName; }
        }

        public void Save(string infopath)
        {
            File.WriteAllText(infopath, Serializer.SerializeToString(this));
        }

        public void SerializeBinaryToStream(Stream stream)
        {
            var bytearray = Serializer.SerializeToBytearray(this);
            stream.Write(bytearray, 0, bytearray.Length);
        }
        public static NavBoxInfo Load(string infopath)
        {
            // A missing file throws instead of producing a default record.
            if (!File.Exists(infopath))
                throw new Exception("NavBoxInfo.Load: NavBox info is not found");
            return Serializer.DeserializeFromString<NavBoxInfo>(File.ReadAllText(infopath));
        }
        public static NavBoxInfo DeserializeBinaryFromStream(Stream stream)
        {
            return Serializer.DeserializeBinaryFromStream<NavBoxInfo>(stream);
        }
        public static string GetNavboxInfoPath(string path_prefix, string navstickSn)
        {
            // With no prefix, the path goes on the detected stick, and only if the stick's serial
            // equals navstickSn; an empty navstickSn is rejected as well.
            if (string.IsNullOrEmpty(path_prefix))
            {
                string serialNumber;
                path_prefix = GetNavstickDrive(out serialNumber);
                if (string.IsNullOrEmpty(path_prefix))
                    throw new Exception("GetNavboxInfoPath: NavStick is not found");
                if (string.IsNullOrEmpty(navstickSn) || serialNumber != navstickSn)
                    throw new Exception("GetNavboxInfoPath: no valid NavStick was not found");
                // Ensures one trailing backslash, because Path.Combine with a bare drive such as
                // "E:" would give the drive-relative "E:INFO\..." instead of a path from the root.
                path_prefix = path_prefix.TrimEnd('\\') + "\\";
            }

            // Example: prefix "E:\" gives "E:\INFO\TELROVEL\Setup\NavBox", which is created if
            // absent, and the method returns that folder plus "\NavBoxInfo.xml".
            string path = Path.Combine(path_prefix, @"INFO\TELROVEL\Setup\NavBox");
            if (!Directory.Exists(path))
                CreateDirectory(path);
            path += @"\NavBoxInfo.xml";
            return path;
        }

        public static void CreateDirectory(string infopath)
        {
            // Builds the tree one level at a time: "C:\a\b" splits into "C:", "a" and "b", and
            // dirs[0] grows to "C:\a" and then "C:\a\b", creating each missing level.
            infopath = infopath.Replace('/', '\\');
            var dirs = infopath.Split('\\');
            if (dirs.Length == 1) //path of kind C:
            {
                Directory.CreateDirectory(dirs[0]);
                return;
            }
            for (int i = 1; i < dirs.Length; i++)
            {
                dirs[0] += "\\" + dirs[i];
                if (!Directory.Exists(dirs[0]))
                {
                    Directory.CreateDirectory(dirs[0]);
                }
            }
        }

        //get the navstick serial number if a navstick is plugged.
        //else the serial number form the install
        //this is used when plugging into another device
        public static string NavstickSerialNumber()
        {
            string serialNumber;
            // With no stick attached, GetNavstickDrive has already set serialNumber to empty, so
            // if the fallback file is also absent the result is an empty string rather than null.
            if (string.IsNullOrEmpty(GetNavstickDrive(out serialNumber)))
            {
                var path = @"C:\Navstick.ser";
                if (File.Exists(path))
                    serialNumber = File.ReadAllText(path);
            }
            return serialNumber.Length > 50 ? serialNumber.Substring(0, 50) : serialNumber;
        }

        public static string GetNavstickDrive(out string SerialNumber)
        {
            // Walks WMI from USB disk drives to their partitions and then to their logical disks,
            // and returns the first logical disk whose root holds the NavSync database file and
            // whose drive yields a serial.
            var diskSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive where InterfaceType='USB'");
            foreach (ManagementObject drive in diskSearcher.Get())
            {
                var partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + drive["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition");
                foreach (var partition in partitionSearcher.Get().OfType<ManagementObject>())
                {
                    var logicalDiskSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition");
                    foreach (var logicalDisk in logicalDiskSearcher.Get().OfType<ManagementObject>())
                    {
                        string navstickdrive = logicalDisk["Name"].ToString();
                        if (File.Exists(navstickdrive + @"INFO\TELROVEL\InternalDB\NavSync.db3"))
                        {
                            var pnpDeviceId = (string)drive["PNPDeviceID"];
                            // Only USBSTOR device IDs are parsed; any other drive is skipped and
                            // the search goes on.
                            if (pnpDeviceId.StartsWith("USBSTOR"))
                            {
                                //USBSTOR\CISCO__FLASH_DRIVES\8&23C53A39&0&1520070320785306293851
                                var parts = pnpDeviceId.Split('&');
                                if (parts.Length >= 2)
                                {
                                    // The serial is the text after the last backslash of the
                                    // segment before the last '&': "USBSTOR\DISK\SN1&0" splits
                                    // into "USBSTOR\DISK\SN1" and "0", which gives "SN1".
                                    var parts2 = parts[parts.Length - 2].Split('\\');
                                    if (parts2.Length >= 2)
                                    {
                                        SerialNumber = parts2[parts2.Length - 1];
                                        return NavStickDrive = navstickdrive;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no match, both the out serial and NavStickDrive become empty, which callers
            // test with IsNullOrEmpty.
            return NavStickDrive = SerialNumber = string.Empty;
        }

        public static string GetNavstickDB(string navstick_drive)
        {
            var filename = Path.Combine(navstick_drive, "SERIAL.ENC");
            if (File.Exists(filename))
            {
                string data = File.ReadAllText(filename);
                // The first two characters of SERIAL.ENC choose the database name; any other
                // prefix throws, with the file's content in the message.
                switch (data.Substring(0, 2))
                {
                    case "6N":
                    case "PM":
                        return "TELROVEL";
                    case "GB":
                        return "AVCS";
                    default:
                        throw new Exception("Unexpected data: " + data + " in file SERIAL.ENC on NavStick");
                }
            }
            {
                // A missing SERIAL.ENC also throws, so the method either returns a name or throws.
                throw new Exception("File not found: SERIAL.ENC\nPlease run Navsync with this Navstick to fix the error.");
            }
        }
    }
}
