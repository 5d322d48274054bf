/*
 * Saves two kinds of per-user state as files under the local application data folder, through one
 * shared instance. The first is login and connection settings, and the second is the last window
 * placement. User info is copied by property name into StoredUserInfoInternal, serialized to JSON,
 * encrypted with ProtectedData for the current Windows user and written as a whole file. Reading
 * reverses those steps. Window placement is stored as plain JSON. Every getter and setter catches
 * all exceptions, so a missing or unreadable file yields a new default object, and a failed save
 * is not reported to the caller.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using ZalroVan.Auxiliary;
using System.Runtime.Serialization;
using System.Windows;

namespace ZalroVan.Configurations
{
	/// <summary>
	/// This is the settings object passed to and from UserInfo. Values reach the file only through
	/// properties of the same name on StoredUserInfoInternal, so a property added here without a
	/// matching one there is not saved.
	/// </summary>
	internal class StoredUserInfo
	{
		public string UserName { get; set; }

		public string Password { get; set; }

		public bool IsLowBandwidth { get; set; }

		public bool IsSaveLoginInfo { get; set; }

		public string LastNews { get; set; }

		public ApplicationMode? PreviousMode { get; set; }

		public string ConnectionString { get; set; }

		public string ProxyServerAddress { get; set; }

		public string ProxyServerUserName { get; set; }

		public string ProxyServerPassword { get; set; }
	}

	/// <summary>
	/// Persistance for the user name and password
	/// </summary>
	internal class CommonSettingsStorage
	{
		/// <summary>
		/// These relative paths are joined to the user's local application data folder. The last
		/// segment is the file name, and the folders before it are created on save if they are
		/// missing.
		/// </summary>
		private const string LastCredentialsFilePathSuffix = @"TELROVEL\Navtracker\CommonSettings\Session";
		private const string LastWindowPositionInfoFilePathSuffix = @"TELROVEL\Navtracker\CommonSettings\Position";

		/// <summary>
		/// Protect and Unprotect both receive these bytes. They must stay the same between saving
		/// and loading, or Unprotect throws and UserInfo falls back to defaults.
		/// </summary>
		private static byte[] _entropy = new byte[] {
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		/// <summary>
		/// The instance is created on first use of the type, and the private constructor leaves
		/// Instance as the only access. It caches nothing, so every property access goes to disk.
		/// </summary>
		private static readonly CommonSettingsStorage Storage = new CommonSettingsStorage();

		private CommonSettingsStorage()
		{
		}

		public static CommonSettingsStorage Instance
		{
			get
			{
				return Storage;
			}
		}

		/// <summary>
		/// Each get reads and decrypts the file again and returns a new object. Changing a returned
		/// instance saves nothing until it is assigned back here.
		/// </summary>
		public StoredUserInfo UserInfo
		{
			get
			{
				try
				{
					if (!File.Exists(LastCredentialsFilePath))
						return new StoredUserInfo();

					using (var fileStream = new FileStream(LastCredentialsFilePath, FileMode.Open, FileAccess.Read))
					{
						byte[] result = new byte[fileStream.Length];
						fileStream.Read(result, 0, result.Length); 
						// With CurrentUser scope, only the same Windows account can decrypt the
						// file. Data written under another account throws here, and the catch
						// returns an empty StoredUserInfo.
						result = ProtectedData.Unprotect(result, _entropy, DataProtectionScope.CurrentUser);

						using (var memoryStream = new MemoryStream(result))
						{
							return JsonSerializer.JsonDeserialize<StoredUserInfoInternal>(memoryStream).StoredUserInfo;
						}
					}
				}
				catch
				{
					return new StoredUserInfo();
				}
			}

			set
			{
				try
				{
					// FileMode.Create needs the folder to exist, but it creates the file itself or
					// truncates an existing one.
					string directoryFrom = Path.GetDirectoryName(LastCredentialsFilePath);
					if (!string.IsNullOrWhiteSpace(directoryFrom) && !Directory.Exists(directoryFrom))
					{
						Directory.CreateDirectory(directoryFrom);
					}

					using (FileStream fileStream = new FileStream(LastCredentialsFilePath, FileMode.Create, FileAccess.Write))
					{
						// The value is wrapped in the DataContract type before serializing, and
						// the JSON bytes are encrypted before writing. Each save replaces the
						// whole file.
						byte[] byteArrayToSerialize = JsonSerializer.JsonSerializeToByteArray(new StoredUserInfoInternal(value));
						byteArrayToSerialize = ProtectedData.Protect(byteArrayToSerialize, _entropy, DataProtectionScope.CurrentUser);
						fileStream.Write(byteArrayToSerialize, 0, byteArrayToSerialize.Length);
					}
				}
				catch
				{
					//In case when save fail
					//Just ignore exception
				}
			}
		}

		/// <summary>
		/// This follows the same pattern as UserInfo, returning defaults on any failure, but
		/// without encryption.
		/// </summary>
		public LastWindowPositionInfo LastWindowPositionInfo
		{
			get
			{
				try
				{
					if (!File.Exists(LastWindowPositionInfoFilePath))
						return new LastWindowPositionInfo();

					using (var fileStream = new FileStream(LastWindowPositionInfoFilePath, FileMode.Open, FileAccess.Read))
					{
						byte[] result = new byte[fileStream.Length];
						fileStream.Read(result, 0, result.Length);

						using (var memoryStream = new MemoryStream(result))
						{
							return JsonSerializer.JsonDeserialize<LastWindowPositionInfo>(memoryStream);
						}
					}
				}
				catch
				{
					return new LastWindowPositionInfo();
				}
			}

			set
			{
				try
				{
					// The path is computed once so that the folder check and the stream use the
					// same value.
					string filePath = LastWindowPositionInfoFilePath;
					string directoryFrom = Path.GetDirectoryName(filePath);
					if (!string.IsNullOrWhiteSpace(directoryFrom) && !Directory.Exists(directoryFrom))
					{
						Directory.CreateDirectory(directoryFrom);
					}

					using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
					{
						byte[] byteArrayToSerialize = JsonSerializer.JsonSerializeToByteArray(value);
						fileStream.Write(byteArrayToSerialize, 0, byteArrayToSerialize.Length);
					}
				}
				catch
				{
					//In case when save fail
					//Just ignore exception
				}
			}
		}

		/// <summary>
		/// The path is rebuilt from the current user's LocalApplicationData folder on every access.
		/// </summary>
		private string LastCredentialsFilePath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					LastCredentialsFilePathSuffix);
			}
		}

		private string LastWindowPositionInfoFilePath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					LastWindowPositionInfoFilePathSuffix);
			}
		}

		/// <summary>
		/// This is the serialized form of StoredUserInfo. Only members marked DataMember are
		/// written.
		/// </summary>
		[DataContract]
		public class StoredUserInfoInternal
		{
			public StoredUserInfoInternal()
			{
				Initialize();
			}

			/// <summary>
			/// Initialize runs first. Then each StoredUserInfo property is copied into the property
			/// of the same name here. K, C, T, X and Y have no counterpart in StoredUserInfo, so
			/// they keep the values Initialize gave them.
			/// </summary>
			public StoredUserInfoInternal(StoredUserInfo info)
			{
				Initialize();

				foreach (var property in typeof(StoredUserInfo).GetProperties())
				{
					var propertyFromSelf = GetType().GetProperty(property.Name);
					if (propertyFromSelf != null)
						propertyFromSelf.SetValue(this, property.GetValue(info, null));
				}
			}

			/// <summary>
			/// The copy runs in reverse, producing a new StoredUserInfo. A property with no match
			/// here stays at its default.
			/// </summary>
			public StoredUserInfo StoredUserInfo
			{
				get
				{
					var info = new StoredUserInfo();

					foreach (var property in typeof(StoredUserInfo).GetProperties())
					{
						var propertyFromSelf = GetType().GetProperty(property.Name);
						if (propertyFromSelf != null)
							property.SetValue(info, propertyFromSelf.GetValue(this, null));
					}

					return info;
				}
			}

			private void Initialize()
			{
				// Both constructors call this, so each save, which builds a new instance, assigns
				// these five members again through Utils.RandomString(32, 64).
				K = Utils.RandomString(32, 64);
				C = Utils.RandomString(32, 64);
				T = Utils.RandomString(32, 64);
				X = Utils.RandomString(32, 64);
				Y = Utils.RandomString(32, 64);
			}

			#region Properties
			
			[DataMember]
			public string C { get; set; }

			[DataMember]
			public bool IsSaveLoginInfo { get; set; }

			[DataMember]
			public string K { get; set; }

			[DataMember]
			public string Password { get; set; }
			
			[DataMember]
			public string T { get; set; }

			[DataMember]
			public string UserName { get; set; }

			[DataMember]
			public string LastNews { get; set; }

			[DataMember]
			public string X { get; set; }

			[DataMember]
			public bool IsLowBandwidth { get; set; }

			[DataMember]
			public ApplicationMode? PreviousMode { get; set; }

			[DataMember]
			public string ConnectionString { get; set; }

			[DataMember]
			public string ProxyServerAddress { get; set; }

			[DataMember]
			public string Y { get; set; }

			[DataMember]
			public string ProxyServerUserName { get; set; }

			[DataMember]
			public string ProxyServerPassword { get; set; }
			
			#endregion
		}
	}

	[DataContract]
	internal class LastWindowPositionInfo
	{
		/// <summary>
		/// These defaults are used when no file exists or reading fails. They give screen 0,
		/// position 100,100, size 800 by 450, and the Maximized state.
		/// </summary>
		public LastWindowPositionInfo()
		{
			ScreenIndex = 0;
			Top = 100;
			Left = 100;
			Width = 800;
			Height = 450;
			WindowState = WindowState.Maximized;
		}
    
		[DataMember]
		public int ScreenIndex { get; set; }
		[DataMember]
		public int Top { get; set; }
		[DataMember]
		public int Left { get; set; }
		[DataMember]
		public int Width { get; set; }
		[DataMember]
		public int Height { get; set; }
		[DataMember]
		public WindowState WindowState { get; set; }
	}
}
