/*
 * Loads the list of ports. In online mode it first brings a cached local ports file up to date
 * from the user configuration service, either by applying delta patches to the cached bytes or by
 * downloading the whole current file, and then parses that file with PortsDataReader. If the
 * online path throws or the service returns no comparison, it falls back to a ports file embedded
 * in the application resources. Any failure there returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport;

namespace ZalroVan.BL.Ports
{
    class PortDataLoader
    {
        /// <summary>
        /// Relative to the user's local application data folder; see GetPortsLocalFilePath.
        /// </summary>
        private const string PortsPathSuffix = @"TELROVEL\Navtracker\CommonSettings\Ports";
        private const string ResourcePortsFilePath = @"/NavTracker;component/Assets/Resources/ports.txt";

        /// <summary>
        /// Returns a list sorted by title, or null if neither the local file nor the embedded
        /// resource could be read.
        /// </summary>
        public List<Port> LoadPorts()
        {
            try
            {
                if (CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Online)
                {
                    try
                    {
                        // Stays empty when no local file exists, so the service sees that there is
                        // no current version.
                        var currentPortsDataFileId = string.Empty;
                        var portsFilePath = GetPortsLocalFilePath();
                        // Get id of the current local file
                        if (File.Exists(portsFilePath))
                        {
                            using (var fileStream = File.OpenRead(portsFilePath))
                            {
                                // The SHA-256 hash of the cached file's contents acts as its
                                // version id, which the service compares with the latest one.
                                currentPortsDataFileId = HashHelper.ComputeSha256Async(fileStream);
                            }
                        }

                        var portsFilesIdsComparison = UserConfigurationManager.Instance.GetPortDatabaseUpdates(currentPortsDataFileId);
                        // A null comparison skips the local file entirely and falls through to the
                        // embedded resource.
                        if (portsFilesIdsComparison != null)
                        {
                            // Download only when the ids differ. Otherwise the cached file is
                            // already current and is read as is.
                            if (string.CompareOrdinal(portsFilesIdsComparison.CurrentDatabaseFileId, currentPortsDataFileId) != 0)
                            {
                                byte[] portsFileData;
                                // Deltas patch the existing local bytes. If no local file exists,
                                // ReadAllBytes throws, and the catch below leads to the embedded
                                // resource.
                                if (portsFilesIdsComparison.DeltasFileIds != null && portsFilesIdsComparison.DeltasFileIds.Count > 0)
                                {
                                    portsFileData = File.ReadAllBytes(portsFilePath);
                                    foreach (var fileId in portsFilesIdsComparison.DeltasFileIds)
                                    {
                                        var patch = UserConfigurationManager.Instance.GetPortsDatabaseFile(fileId);
                                        // Patches are applied one after another in the order the
                                        // service lists them, each to the result of the previous
                                        // one.
                                        portsFileData = Auxiliary.Delta.Apply(portsFileData, patch);
                                    }
                                }
                                else
                                {
                                    portsFileData = UserConfigurationManager.Instance.GetPortsDatabaseFile(portsFilesIdsComparison.CurrentDatabaseFileId);
                                }

                                if (portsFileData != null)
                                {
                                    try
                                    {
                                        // A failed write is ignored, and the existing local file
                                        // is read below.
                                        File.WriteAllBytes(portsFilePath, portsFileData);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            // Reads the local file whether or not it was just rewritten.
                            using (var fileStream = File.OpenRead(portsFilePath))
                            {
                                return PortsDataReader.ReadPortsFromStream(fileStream);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Logger.LoggingType.Error, $"[{nameof(PortDataLoader)}.{nameof(LoadPorts)}.Online]", string.Empty, exception);
                    }
                }

                // Fallback for offline mode and for any failure or null comparison on the online
                // path.
                var resourceInfo = Application.GetResourceStream(new Uri(ResourcePortsFilePath, UriKind.Relative));
                return resourceInfo != null ? PortsDataReader.ReadPortsFromStream(resourceInfo.Stream) : null;
            }
            catch (Exception exception)
            {
                // Logged without a message body, and the caller receives null instead of an
                // exception.
                Logger.Log(Logger.LoggingType.Error, $"[{nameof(PortDataLoader)}.{nameof(LoadPorts)}]", string.Empty, exception);
                return null;
            }
        }

        private string GetPortsLocalFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PortsPathSuffix);
        }
    }
}
