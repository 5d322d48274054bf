/*
 * Keeps one process-wide store of per-user settings: it holds the current user and that user's
 * configuration in memory, and persists them as files under the local application data folder.
 * SetCurrentUser must come first, because it loads the matching file and records which file later
 * saves overwrite. Each file holds the configuration serialized to JSON and encrypted with
 * ProtectedData for the current Windows account, so only that account can read it back. Reads and
 * writes swallow exceptions: a failed load yields a fresh UserConfiguration, and a failed save is
 * silently dropped.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Configurations
{
    class UserConfigurationStorage
    {
        #region Singleton

        /// <summary>
        /// Created once when the type initializes, and the private constructor prevents other
        /// instances, so every caller shares the same user, configuration and file path fields.
        /// </summary>
        private static readonly UserConfigurationStorage Storage = new UserConfigurationStorage();

        public static UserConfigurationStorage Instance => Storage;

        #endregion

        private readonly string _folderName;
        private UserDetailsViewModel _user;
        private UserConfiguration _userConfiguration;

        /// <summary>
        /// Passed as the optional entropy to both Protect and Unprotect, so a file can only be
        /// decrypted with the same bytes it was encrypted with.
        /// </summary>
        private static readonly byte[] _entropy =
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        private const string FilePathInfix = "TELROVEL\\Navtracker\\";
        private const string FileNameTemplate = "Data{0}.dat";

        /// <summary>
        /// Path of the file that belongs to the current user. It stays null until a matching file
        /// is found or a new file is chosen on the first save.
        /// </summary>
        private string _currentFilePath;

        private UserConfigurationStorage()
        {
            _folderName = "UserSettings";
        }

        /// <summary>
        /// Sets the current user.
        /// We load user's configuration, so GetUserConfiguration() call will return it.
        /// </summary>
        /// <param name="user"></param>
        public void SetCurrentUser(UserDetailsViewModel user)
        {
            _user = user;
            // With a null user nothing is read from disk. The empty configuration is also never
            // saved, since SetUserConfiguration only saves when a user is set.
            if (_user == null)
            {
                _userConfiguration = new UserConfiguration();
            }
            else
            {
                _userConfiguration = LoadConfiguration(_user);
            }
        }

        /// <summary>
        /// Sets the configuration of the current user.
        /// </summary>
        /// <param name="configuration"></param>
        public void SetUserConfiguration(UserConfiguration configuration)
        {
            _userConfiguration = configuration;
            if (_user != null)
            {
                // Stamped before saving so that LoadConfiguration can match the file to this user
                // on a later run.
                configuration.UserName = _user.EMail;
                SaveConfiguration(configuration);
            }
        }

        /// <summary>
        /// Returns the configuration of the current user. Or empty configuration if there is no current user.
        /// </summary>
        /// <returns></returns>
        public UserConfiguration GetUserConfiguration()
        {
            // Creates a 32-byte random cache key the first time it is missing and stores it
            // through SetUserConfiguration, which writes to disk only when a user is set. Before
            // any SetCurrentUser call the field is null, so null is returned and no key is
            // generated.
            if (_userConfiguration != null && _userConfiguration.CacheEncryptionKey == null)
            {
                var key = new byte[32];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(key);
                }
                _userConfiguration.CacheEncryptionKey = key;
                SetUserConfiguration(_userConfiguration);
            }
            return _userConfiguration;
        }

        private UserConfiguration LoadConfiguration(UserDetailsViewModel user)
        {
            try
            {
                // Cleared first so that, if no file matches, the next save picks a new file
                // instead of keeping the previous user's path.
                _currentFilePath = null;
                var folder = GetFileFolderPath();
                if (!Directory.Exists(folder))
                {
                    return new UserConfiguration();
                }

                // The pattern becomes Data*.dat. Each file is decrypted in turn, and the first one
                // whose UserName equals the user's e-mail wins, in whatever order the file system
                // enumerates them.
                var files = Directory.EnumerateFiles(folder, string.Format(FileNameTemplate, "*"));
                foreach (var filePath in files)
                {
                    var configuration = LoadConfiguration(filePath);
                    if (user.EMail == configuration.UserName)
                    {
                        _userConfiguration = configuration;
                        _currentFilePath = filePath;
                        return _userConfiguration;
                    }
                }
            }
            catch
            {
                //Empty catch block
            }

            return new UserConfiguration();
        }

        private UserConfiguration LoadConfiguration(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    return new UserConfiguration();
                }

                using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The buffer is sized to the file length, and the whole file is read with a
                    // single Read call.
                    var data = new byte[file.Length];
                    file.Read(data, 0, data.Length);

                    data = ProtectedData.Unprotect(data, _entropy, DataProtectionScope.CurrentUser);
                    using (var memStream = new MemoryStream(data))
                    {
                        return JsonSerializer.JsonDeserialize<UserConfiguration>(memStream);
                    }
                }
            }
            catch (Exception)
            {
                //Empty catch block
            }
            return new UserConfiguration();
        }

        private void SaveConfiguration(UserConfiguration configuration)
        {
            try
            {
                var filePath = _currentFilePath;
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    // Looking for a new file path
                    for (int i = 1; i < int.MaxValue; i++)
                    {
                        var path = Path.Combine(GetFileFolderPath(), string.Format(FileNameTemplate, i));
                        if (!File.Exists(path))
                        {
                            filePath = path;
                            _currentFilePath = filePath;
                            break;
                        }
                    }

                    if (filePath == null)
                    {
                        return;
                    }
                }

                var folder = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrWhiteSpace(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // FileMode.Create truncates an existing file, so each save fully replaces the
                // previous contents.
                using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    var data = JsonSerializer.JsonSerializeToByteArray(configuration);
                    data = ProtectedData.Protect(data, _entropy, DataProtectionScope.CurrentUser);
                    file.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                //Empty catch block
            }
        }

        private string GetFileFolderPath()
        {
            // Combines LocalApplicationData, the infix and UserSettings in that order, and both
            // loading and saving use this one folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FilePathInfix, _folderName);
        }
    }
}
