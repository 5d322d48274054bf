/*
 * Checks a ClickOnce deployment for a newer version. When one exists, it prepares a batch file in
 * the temp folder, shows a new-version dialog on the UI dispatcher, starts the batch file and
 * shuts the application down. The normal path asks ClickOnce directly and writes an .appref-ms
 * link file whose path is handed to CreateBatFile. If ClickOnce refuses trust, the fallback
 * compares the running version with the version from the update location's manifest and hands that
 * location to CreateBatFile instead. Stale numbered temp files are deleted at the start of each
 * check, and errors are swallowed, so a failed check leaves the application running unchanged.
 */
using System;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;
using ZalroVan.OfflineTransport;

namespace ZalroVan.BL
{
    /// <summary>
    /// This class is being used to update a ClickOnce installed application.
    /// Attention !!! Updating only works when your Application is installed via ClickOnce rather than manually!
    /// </summary>
    internal class OnlineUpdater : ApplicationViaOfflineTransportUpdater
    {
        /// <summary>
        /// The {0} placeholder takes an index from 0 to 15, and the same template drives both
        /// deletion and creation, so a change here also changes which stale files get removed.
        /// </summary>
        private const string InstallBatFileNameTemplate = "navtracker-install{0}.bat";
        private const string LinkFileNameTemplate = "navtracker-{0}.appref-ms";

        /// <summary>
        /// Checks for updates from the remote ClickOnce source.
        /// If an update is available, the program asks the user for a restart.
        /// After that, the program restarts with the updated version.
        /// </summary>
        public static void CheckAndUpdate()
        {
            try
            {
                // Clears leftovers from earlier runs before new files are written; a file that
                // cannot be deleted is ignored individually.
                RemoveLinkFiles();
                RemoveBatFiles();
                if (ApplicationDeployment.CurrentDeployment.CheckForDetailedUpdate().UpdateAvailable)
                {
                    // The dialog and shutdown must run on the UI thread; without a dispatcher the
                    // update is abandoned silently.
                    Dispatcher dp = Application.Current.Dispatcher;
                    if (dp == null)
                    {
                        return;
                    }
                    // Null means no link file or no batch file could be written, so the user is
                    // never prompted.
                    var batFile = PrepareRestart();
                    if (batFile == null)
                    {
                        return;
                    }
                    // BeginInvoke only queues the work, so CheckAndUpdate returns before the
                    // dialog appears.
                    dp.BeginInvoke(
                        new Action(
                            () =>
                                {
                                    var message = new NewVersionAvailableMessage();
                                    message.ShowDialog();
                                    // ShowDialog blocks until the message is closed, so the batch
                                    // file starts only after the user dismisses it, and shutdown
                                    // follows at once.
                                    Process.Start(batFile);
                                    Application.Current.Shutdown();
                                }));
                }
            }
            catch (System.Deployment.Application.TrustNotGrantedException)
            {
                // When ClickOnce does not grant trust, the version is compared through the
                // manifest instead of through ClickOnce.
                CheckUpdateManually();
            }
            // ReSharper disable once RedundantCatchClause
            catch (Exception)
            {
                // nice catch
            }
        }

        private static void CheckUpdateManually()
        {
            try
            {
                var updatedLocation = ApplicationDeployment.CurrentDeployment.UpdateLocation.ToString();
                var version = GetVersionFromManifest(updatedLocation);
                if (version <= Assembly.GetExecutingAssembly().GetName().Version)
                {
                    return;
                }
                var dp = Application.Current.Dispatcher;
                if (dp == null)
                {
                    return;
                }
                // In this path the batch file is built from the update location itself, not from a
                // link file.
                var batFile = CreateBatFile(Path.Combine(Path.GetTempPath(), InstallBatFileNameTemplate), updatedLocation);
                if (batFile == null)
                {
                    return;
                }
                dp.BeginInvoke(
                    new Action(
                        () =>
                            {
                                var message = new NewVersionAvailableMessage();
                                message.ShowDialog();
                                Process.Start(batFile);
                                Application.Current.Shutdown();
                            }));
            }
            // ReSharper disable once RedundantCatchClause
            catch (Exception)
            {
                // nice catch
            }
        }

        private static string PrepareRestart()
        {
            // The inner Path.Combine with a single argument returns the temp path unchanged.
            var linkFile = CreateLinkFile(Path.Combine(Path.Combine(Path.GetTempPath()), LinkFileNameTemplate));
            if (linkFile == null)
            {
                return null;
            }
            return CreateBatFile(Path.Combine(Path.GetTempPath(), InstallBatFileNameTemplate), linkFile);
        }

        private static void RemoveLinkFiles()
        {
            // The 16 indices match the range CreateLinkFile tries, so every link name it could
            // have produced is covered.
            for (var i = 0; i < 16; ++i)
            {
                try
                {
                    // File.Delete does not throw for a missing file; the catch covers locked or
                    // inaccessible files so one failure does not stop the loop.
                    File.Delete(Path.Combine(Path.GetTempPath(), string.Format(LinkFileNameTemplate, i)));
                    // ReSharper disable once RedundantCatchClause
                }
                catch (Exception)
                {
                    // nice catch
                }
            }
        }

        private static void RemoveBatFiles()
        {
            for (var i = 0; i < 16; ++i)
            {
                try
                {
                    File.Delete(Path.Combine(Path.GetTempPath(), string.Format(InstallBatFileNameTemplate, i)));
                    // ReSharper disable once RedundantCatchClause
                }
                catch (Exception)
                {
                    // nice catch
                }
            }
        }

        /// <summary>
        /// Writes the shortcut text as publish URI, '#', application name, neutral culture, public
        /// key token and msil architecture, in UTF-16. Indices 0 to 15 are tried in turn, because a
        /// file held open elsewhere makes the open throw. It returns the first path written, or
        /// null if all sixteen fail.
        /// </summary>
        private static string CreateLinkFile(string linkFilePathTemplate)
        {
            var applicationIdentity = PublishInfo.ApplicationIdentity;
            var deploymentIdentity = PublishInfo.DeploymentIdentity;
            var dir = Path.GetDirectoryName(linkFilePathTemplate);
            // A missing temp directory is created first; an empty directory name skips this step.
            if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            for (var i = 0; i < 16; ++i)
            {
                try
                {
                    var linkFilePath = String.Format(linkFilePathTemplate, i);
                    // FileMode.Create truncates any existing file of the same name, so old content
                    // never lingers.
                    using (var stream = new FileStream(linkFilePath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        using (var writer = new StreamWriter(stream, Encoding.Unicode))
                        {
                            writer.Write(@"{0}#{1}, Culture=neutral, PublicKeyToken={2}, processorArchitecture=msil",
                                PublishInfo.Uri,
                                deploymentIdentity.ApplicationName,
                                applicationIdentity.PublicKeyToken);
                        }
                    }
                    // Returns on the first success, so higher indices are left untouched.
                    return linkFilePath;
                }
                catch (Exception)
                {
                    //try again
                }

            }
            return null;
        }
    }
}
