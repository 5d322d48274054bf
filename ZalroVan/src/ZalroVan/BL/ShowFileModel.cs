/*
 * Opens a remote file on demand through a command. A HEAD request reads the server's Last-Modified
 * time. The bytes come from the shared global cache when their stored time matches that value;
 * otherwise they are downloaded asynchronously and cached. Either way they are written to a temp
 * file and started as a new process, and the file is deleted when that process exits. The
 * _isLoading flag blocks new commands only while a download is pending.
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
    public class ShowFileModel<T> where T : FileForOpenInfo
    {
        private bool _isLoading;
        private string _fileName;
        private string _cachedName;
        private string _type;

        public ICommand ShowFileCommand { get; private set; }

        /// <summary>
        /// cachedName falls back to fileName when null or empty, so instances built with the same
        /// file name share one cache entry; type is appended to the temp file name as its
        /// extension.
        /// </summary>
        public ShowFileModel(string fileName, string cachedName = null, string type = ".pdf")
        {
            _fileName = fileName;
            _cachedName = string.IsNullOrEmpty(cachedName) ? _fileName : cachedName;
            _type = type;

            ShowFileCommand = new DelegateCommand(ShowFile);
        }

        private void ShowFile(object obj)
        {
            // The command parameter is the URL; any other value, or a command sent while a
            // download is running, is ignored.
            if (!(obj is string) || _isLoading) return;

            var url = obj as string;

            try
            {
                // The HEAD request runs synchronously on the caller's thread, and an error status
                // throws a WebException that lands in the catch below.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "HEAD";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                DateTime lastMod = response.LastModified;

                var cachedObj = CurrentConfiguration.Instance.GlobalCache.Get(_cachedName);

                // A fresh download happens when the entry is missing, has another type, or holds a
                // LastModified different from the server's.
                if (cachedObj == null || !(cachedObj is FileForOpenInfo) || ((FileForOpenInfo)cachedObj).LastModified != lastMod)
                {
                    // The client lives until its download completes, and the handler is
                    // attached before the download starts.
                    var client = new WebClient();
                    _isLoading = true;
                    client.DownloadDataCompleted += (sender, args) =>
                    {
                        client.Dispose();
                        if (args.Error != null || args.Cancelled)
                        {
                            MessageBoxEx.ShowDialog("Failed to open file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            _isLoading = false;
                            return;
                        }

                        var fileInfo = new FileForOpenInfo { Content = args.Result, LastModified = lastMod };
                        // NotRemovable keeps the cache from evicting the entry under memory
                        // pressure, so the bytes stay until a newer download replaces them.
                        CurrentConfiguration.Instance.GlobalCache.Set(new CacheItem(_cachedName, fileInfo), new CacheItemPolicy { Priority = CacheItemPriority.NotRemovable });
                        OpenFile(fileInfo);
                        _isLoading = false;
                    };
                    client.DownloadDataAsync(new Uri(url));
                }
                else
                {
                    var manualInfo = cachedObj as FileForOpenInfo;
                    OpenFile(manualInfo);
                }
            }
            catch (Exception)
            {
                MessageBoxEx.ShowDialog("Failed to open file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                _isLoading = false;
            }
        }

        private void OpenFile(FileForOpenInfo fileInfo)
        {
            string path = Path.GetTempPath();
            int ind = -1;
            string filepath;

            // The loop stops at the first candidate that doesn't exist or isn't locked, so an
            // existing unlocked file is reused and overwritten.
            do
            {
                ind++;
                // Example: fileName "Report" and type ".pdf" give "Report.pdf" first, then "Report
                // (1).pdf", then "Report (2).pdf", moving on while each candidate is locked.
                filepath = path + string.Format(@"\{0}{1}{2}", _fileName, 0 < ind ? " (" + ind + ")" : string.Empty, _type);
            }
            while (File.Exists(filepath) && IsFileLocked(filepath));

            File.WriteAllBytes(filepath, fileInfo.Content);

            Process pdfprocess = new Process();
            pdfprocess.StartInfo = new ProcessStartInfo(filepath);
            // Exited fires only with EnableRaisingEvents set. Its handler removes the temp file
            // and ignores failures such as the file still being held open.
            pdfprocess.EnableRaisingEvents = true;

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
        /// Tests for a lock by truncating the file, and an IOException means it can't be written.
        /// On success the file is left empty, which doesn't matter because WriteAllBytes overwrites
        /// it next.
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
    /// Cached value that pairs the downloaded bytes with the server's Last-Modified time, which is
    /// used to tell whether they are stale.
    /// </summary>
    [Serializable]
    public class FileForOpenInfo
    {
        public byte[] Content { get; set; }
        public DateTime LastModified { get; set; }
    }
}
