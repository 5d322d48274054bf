using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ZalroVan.OfflineTransport
{
    internal abstract class ApplicationViaOfflineTransportUpdater
    {
        /// <summary>
        /// Returns null on any failure, and callers treat null as "no update".
        /// </summary>
        protected static Version GetVersionFromManifest(string manifestFilePath)
        {
            try
            {
                // open main *.application file and get version from application's manifest

                var rootElement = XDocument.Load(manifestFilePath).Root;

                // root element form this *.application file should has name "assembly"
                if (null == rootElement
                    || 0 != string.Compare(rootElement.Name.LocalName, "assembly", StringComparison.InvariantCultureIgnoreCase))
                {
                    return null;
                }

                // Elements are matched by local name only, so the manifest's XML namespace is
                // ignored.
                var assemblyIdentityElement = rootElement.Elements().FirstOrDefault(e => 0 == string.Compare(e.Name.LocalName, "assemblyIdentity", StringComparison.OrdinalIgnoreCase));

                // container for name and version of the application shouldn't be missed
                if (null == assemblyIdentityElement)
                {
                    return null;
                }

                // we're updating only NavTracker, ignore possibility using this manifest for updating other application
                if (0 != string.Compare(assemblyIdentityElement.Attribute("name").Value, @"NavTracker.application", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                return Version.Parse(assemblyIdentityElement.Attribute("version").Value);
            }
            catch (Exception)
            {
                // any exception -> ignore to update
                return null;
            }
        }

        /// <summary>
        /// The template must contain {0}. Returns the first slot path written, or null when all 16
        /// attempts fail.
        /// </summary>
        protected static string CreateBatFile(string batFilePathTemplate, string navTrackerApplicationFilePath)
        {
            // prepare location of the *.bat file for updating and check and ensure the directory existing
            // in case of file C:\something\install.bat ensure directory C:\something existing
            // in case of file C:\install.bat C:\ shouldn't be checked because always exists
            var directoryName = Path.GetDirectoryName(batFilePathTemplate);
            if (!String.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // The session id limits tasklist to this session, so NavTracker processes of other
            // users don't keep the script waiting. Without it, any NavTracker.exe blocks the
            // install.
            int? currentSessionId = null;
            try
            {
                currentSessionId = Process.GetCurrentProcess().SessionId;
            }
            catch (Exception)
            {
            }

            // because the file can be locked, will try several times and create bat file with different files
            for (int i = 0; i < 16; i++)
            {
                try
                {
                    // "C:\Temp\navtracker-install{0}.bat" with i = 2 gives
                    // "C:\Temp\navtracker-install2.bat".
                    var batFilePath = string.Format(batFilePathTemplate, i);
                    // FileMode.Create truncates an existing file. A file held open elsewhere
                    // throws here, and the loop moves to the next index.
                    using (var batFileStream = new FileStream(batFilePath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    using (var batFileWriter = new StreamWriter(batFileStream))
                    {
                        // using the bat-script to install application
                        // since the current NavTracker process is running, installing would be failed,
                        // so wait til NavTracker process exit and then start installing
                        batFileWriter.WriteLine("@ECHO OFF");
                        batFileWriter.WriteLine(":LOOP");
                        batFileWriter.Write("tasklist /FI \"IMAGENAME eq NavTracker.exe\" ");
                        if (currentSessionId.HasValue)
                        {
                            batFileWriter.Write("/FI \"SESSION eq {0}\" ", currentSessionId);
                        }
                        // find sets ERRORLEVEL 1 when no NavTracker.exe line is found, which ends
                        // the wait.
                        batFileWriter.WriteLine("2>NUL | find /I /N \"NavTracker.exe\">NUL");
                        batFileWriter.WriteLine("IF ERRORLEVEL 1 (");
                        batFileWriter.WriteLine("  GOTO CONTINUE");
                        batFileWriter.WriteLine(") ELSE (");
                        // Polls once per second.
                        batFileWriter.WriteLine("  timeout 1 >nul");
                        batFileWriter.WriteLine("  GOTO LOOP");
                        batFileWriter.WriteLine(")");
                        batFileWriter.WriteLine(":CONTINUE");
                        // The empty "" is needed because START takes its first quoted argument as
                        // the window title.
                        batFileWriter.WriteLine("START \"\" \"{0}\"", navTrackerApplicationFilePath);
                        batFileWriter.WriteLine("EXIT");
                    }
                    return batFilePath;
                }
                catch (Exception)
                {
                    // if we can't create bat-file try another variant
                }
            }
            return null;
        }
    }
}
