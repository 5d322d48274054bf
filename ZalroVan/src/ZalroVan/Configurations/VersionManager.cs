/*
 * Reports the executing assembly's four-part version and name, plus a fixed NavTrace version
 * string, through static properties.
 */
using System.Reflection;

namespace ZalroVan.Configurations
{
    class VersionManager
    {
        public static string CurrentVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
        public static string CurrentNavTraceVersion => "1.0";
        public static string ApplicationName => Assembly.GetExecutingAssembly().GetName().Name;
    }
}
