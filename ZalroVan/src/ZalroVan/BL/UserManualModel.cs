/*
 * Shows the user manual from a URL passed as the command parameter. A synchronous HEAD request
 * gets the server's Last-Modified time. A cached copy under one fixed key is opened when its time
 * matches, and otherwise the PDF is downloaded asynchronously, cached and then opened. Opening
 * writes the bytes to a temp PDF and starts it as a process whose exit deletes the file. Failures
 * on either path show an error box and clear the loading flag, so the command can be tried again.
 */
using ZalroVan.Configurations;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.Caching;
using System.Windows.Input;

namespace ZalroVan.BL
{
    internal class UserManualModel
    {
        private bool _isManualLoading;

        public ICommand ShowUserManualCommand { get; private set; }

        /// <summary>
        /// A fixed key, so every instance of this class reads and replaces the same cached manual.
        /// </summary>
        private string _manualCachedName = "UserManual";

        public UserManualModel()
        {
            ShowUserManualCommand = new DelegateCommand(ShowUserManual);
        }

        private void ShowUserManual(object obj)
        {
            // Non-string parameters and commands arriving during a pending download are ignored.
            if (!(obj is string) || _isManualLoading) return;

            var url = obj as string;

            try
            {
                // GetResponse blocks until the headers arrive, and an error status throws into the
                // outer catch.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "HEAD";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                DateTime lastMod = response.LastModified;

                var cachedObj = CurrentConfiguration.Instance.GlobalCache.Get(_manualCachedName);

                // A missing entry, an entry of another type or a Last-Modified that differs from
                // the server's all force a new download.
                if (cachedObj == null || !(cachedObj is UserManualInfo) || ((UserManualInfo)cachedObj).LastModified != lastMod)
                {
                    // The client lives until its download completes, and the handler is
                    // attached before the download starts.
                    var client = new WebClient();
                    // Set only when a download starts; the cached path opens synchronously and
                    // never sets this flag.
                    _isManualLoading = true;
                    client.DownloadDataCompleted += (sender, args) =>
                    {
                        client.Dispose();
                        if (args.Error != null || args.Cancelled)
                        {
                            MessageBoxEx.ShowDialog("Failed to open manual", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            _isManualLoading = false;
                            return;
                        }

                        var manualInfo = new UserManualInfo { Content = args.Result, LastModified = lastMod };
                        // The cache is updated before the manual is opened, so a failure in
                        // opening still leaves the fresh bytes cached for the next command.
                        CurrentConfiguration.Instance.GlobalCache.Set(new CacheItem(_manualCachedName, manualInfo), new CacheItemPolicy { Priority = CacheItemPriority.NotRemovable });
                        try
                        {
                            OpenUserManual(manualInfo);
                        }
                        catch (Exception)
                        {
                            // As on the cached path: a manual that can't be written or shown is
                            // reported, and a later command can try again.
                            MessageBoxEx.ShowDialog("Failed to open manual", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }
                        _isManualLoading = false;
                    };
                    client.DownloadDataAsync(new Uri(url));
                }
                else
                {
                    // A matching cached copy is opened at once without a download. Any exception
                    // from opening it falls to the outer catch.
                    var manualInfo = cachedObj as UserManualInfo;
                    OpenUserManual(manualInfo);
                }
            }
            catch (Exception)
            {
                // Covers failures of the HEAD request, the cache lookup and the synchronous open
                // of a cached copy.
                MessageBoxEx.ShowDialog("Failed to open manual", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                _isManualLoading = false;
            }
        }

        private void OpenUserManual(UserManualInfo manualInfo)
        {
            string path = Path.GetTempPath();
            int ind = -1;
            string filepath;

            do
            {
                ind++;
                // Candidates are "NavtrackerUserManual.pdf", then "NavtrackerUserManual (1).pdf"
                // and so on, moving on only while the file exists and is locked.
                filepath = path + string.Format(@"\{0}{1}{2}", "NavtrackerUserManual", 0 < ind ? " (" + ind + ")" : string.Empty, ".pdf");
            }
            while (File.Exists(filepath) && IsFileLocked(filepath));

            File.WriteAllBytes(filepath, manualInfo.Content);

            Process pdfprocess = new Process();
            pdfprocess.StartInfo = new ProcessStartInfo(filepath);
            pdfprocess.EnableRaisingEvents = true;

            // Deletes the temp copy when the viewer process exits and ignores errors if it can't
            // be removed.
            pdfprocess.Exited += (sender, args) =>
            {
                try
                {
                    File.Delete(filepath);
                }
                catch (Exception) { }
            };

            pdfprocess.Start();
        }

        /// <summary>
        /// Writing empty text truncates an unlocked file, which is then overwritten, and an
        /// IOException is taken to mean the file is locked.
        /// </summary>
        private bool IsFileLocked(string path)
        {
            try
            {
                File.WriteAllText(path, string.Empty);
            }
            catch (IOException)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Holds the manual's bytes together with the Last-Modified time they were downloaded under,
    /// for the staleness check.
    /// </summary>
    [Serializable]
    internal class UserManualInfo
    {
        public byte[] Content { get; set; }
        public DateTime LastModified { get; set; }
    }
}
