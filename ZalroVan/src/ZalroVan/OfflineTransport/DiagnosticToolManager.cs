using System;
using System.IO;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Keeps the time of the last connection to the NavBox in a file beside the other settings,
    /// where the diagnostic tool of the NavBox service reads it.
    /// </summary>
    internal static class DiagnosticToolManager
    {
        private const string LastTimestampFilePathSuffix = @"TELROVEL\Navtracker\Diagnostic\LastTimestamp";

        public static void LogLastTimestamp(string timestamp)
        {
            try
            {
                var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LastTimestampFilePathSuffix);
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllText(filePath, timestamp);
            }
            catch
            {
                // Failing to record the time must not stop the connection.
            }
        }
    }
}
