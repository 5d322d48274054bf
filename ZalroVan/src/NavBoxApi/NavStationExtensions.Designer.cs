namespace NavBoxApi
{
    using Microsoft.Rest;
    using NavBoxApi.Models;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for NavStation.
    /// </summary>
    public static class NavStationExtensions
    {
            /// <summary>
            /// Retrieves all files from the <paramref name="fileType"/> folder.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The type of file we request.
            /// </param>
            public static IList<NavBoxServiceHostingTelrovelFileInfo> ListFiles(this INavStation operations, string fileType)
            {
                return operations.ListFilesAsync(fileType).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves all files from the <paramref name="fileType"/> folder.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The type of file we request.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxServiceHostingTelrovelFileInfo>> ListFilesAsync(this INavStation operations, string fileType, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.ListFilesWithHttpMessagesAsync(fileType, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Returns file from NavStation folder.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type.
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            public static System.IO.Stream LoadFile(this INavStation operations, string fileType, string fileName)
            {
                return operations.LoadFileAsync(fileType, fileName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Returns file from NavStation folder.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type.
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<System.IO.Stream> LoadFileAsync(this INavStation operations, string fileType, string fileName, CancellationToken cancellationToken = default(CancellationToken))
            {
                var _result = await operations.LoadFileWithHttpMessagesAsync(fileType, fileName, null, cancellationToken).ConfigureAwait(false);
                _result.Request.Dispose();
                return _result.Body;
            }

            /// <summary>
            /// Creates a new file in NavStation folder or overwrites existing one.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='data'>
            /// Data to save.
            /// </param>
            public static object SaveFile(this INavStation operations, string fileType, string fileName, byte[] data)
            {
                return operations.SaveFileAsync(fileType, fileName, data).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Creates a new file in NavStation folder or overwrites existing one.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='data'>
            /// Data to save.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> SaveFileAsync(this INavStation operations, string fileType, string fileName, byte[] data, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SaveFileWithHttpMessagesAsync(fileType, fileName, data, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Deletes the file from the navigation station.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file to delete.
            /// </param>
            public static void DeleteFile(this INavStation operations, string fileType, string fileName)
            {
                operations.DeleteFileAsync(fileType, fileName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes the file from the navigation station.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file to delete.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteFileAsync(this INavStation operations, string fileType, string fileName, CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.DeleteFileWithHttpMessagesAsync(fileType, fileName, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// Reads the configuration.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ReadConfiguration(this INavStation operations)
            {
                return operations.ReadConfigurationAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Reads the configuration.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ReadConfigurationAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.ReadConfigurationWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Writes the status report.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='data'>
            /// Data of report.
            /// </param>
            public static object SaveStatusReport(this INavStation operations, string fileName, byte[] data)
            {
                return operations.SaveStatusReportAsync(fileName, data).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Writes the status report.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='data'>
            /// Data of report.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> SaveStatusReportAsync(this INavStation operations, string fileName, byte[] data, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SaveStatusReportWithHttpMessagesAsync(fileName, data, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the PP schema.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static System.IO.Stream GetPPSchema(this INavStation operations)
            {
                return operations.GetPPSchemaAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the PP schema.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<System.IO.Stream> GetPPSchemaAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                var _result = await operations.GetPPSchemaWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false);
                _result.Request.Dispose();
                return _result.Body;
            }

            /// <summary>
            /// Syncs the database.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static object SyncDatabase(this INavStation operations)
            {
                return operations.SyncDatabaseAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Syncs the database.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> SyncDatabaseAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SyncDatabaseWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the connected vessels.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxServiceHostingVesselIDInfo> GetConnectedVessels(this INavStation operations)
            {
                return operations.GetConnectedVesselsAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the connected vessels.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxServiceHostingVesselIDInfo>> GetConnectedVesselsAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetConnectedVesselsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Lists information about received routes from
            /// other vessels.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxServiceHostingReceivedRouteInfo> ListRoutesFromOtherVessels(this INavStation operations)
            {
                return operations.ListRoutesFromOtherVesselsAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Lists information about received routes from
            /// other vessels.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxServiceHostingReceivedRouteInfo>> ListRoutesFromOtherVesselsAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.ListRoutesFromOtherVesselsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sends the route to vessels provided by vessel ID's.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='vesselIDs'>
            /// List of the vessels to send to.
            /// </param>
            public static object SendRouteToVessels(this INavStation operations, string fileType, string fileName, IList<int?> vesselIDs)
            {
                return operations.SendRouteToVesselsAsync(fileType, fileName, vesselIDs).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sends the route to vessels provided by vessel ID's.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileType'>
            /// The file type
            /// </param>
            /// <param name='fileName'>
            /// Name of the file.
            /// </param>
            /// <param name='vesselIDs'>
            /// List of the vessels to send to.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> SendRouteToVesselsAsync(this INavStation operations, string fileType, string fileName, IList<int?> vesselIDs, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SendRouteToVesselsWithHttpMessagesAsync(fileType, fileName, vesselIDs, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Accept the route from other vessel as known by <paramref name="routeId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// Unique ID for 'route from other vessel'. Get those ID's from
            /// <see cref="ListRoutesFromOtherVessels(INavStation)"/>.
            /// </param>
            public static object AcceptRouteFromOtherVessel(this INavStation operations, int routeId)
            {
                return operations.AcceptRouteFromOtherVesselAsync(routeId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Accept the route from other vessel as known by <paramref name="routeId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// Unique ID for 'route from other vessel'. Get those ID's from
            /// <see cref="ListRoutesFromOtherVessels(INavStation)"/>.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> AcceptRouteFromOtherVesselAsync(this INavStation operations, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.AcceptRouteFromOtherVesselWithHttpMessagesAsync(routeId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Decline the route from other vessel as known by <paramref name="routeId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// Unique ID for 'route from other vessel'. Get those ID's from
            /// <see cref="ListRoutesFromOtherVessels(INavStation)"/>.
            /// </param>
            public static void DeclineRouteFromOtherVessel(this INavStation operations, int routeId)
            {
                operations.DeclineRouteFromOtherVesselAsync(routeId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Decline the route from other vessel as known by <paramref name="routeId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// Unique ID for 'route from other vessel'. Get those ID's from
            /// <see cref="ListRoutesFromOtherVessels(INavStation)"/>.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeclineRouteFromOtherVesselAsync(this INavStation operations, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.DeclineRouteFromOtherVesselWithHttpMessagesAsync(routeId, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// GetWeatherDatabases
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static APIInternalModelsGetWeatherDatabasesResponse GetWeatherDatabases(this INavStation operations)
            {
                return operations.GetWeatherDatabasesAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetWeatherDatabases
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<APIInternalModelsGetWeatherDatabasesResponse> GetWeatherDatabasesAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetWeatherDatabasesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Deletes weather database stored in NavStation. The database name is read from <see cref="GetWeatherDatabases(INavStation)"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='database'>
            /// </param>
            public static void DeleteWeatherDatabase(this INavStation operations, string database)
            {
                operations.DeleteWeatherDatabaseAsync(database).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes weather database stored in NavStation. The database name is read from <see cref="GetWeatherDatabases(INavStation)"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='database'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteWeatherDatabaseAsync(this INavStation operations, string database, CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.DeleteWeatherDatabaseWithHttpMessagesAsync(database, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// Gets information about the port given port name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='name'>
            /// </param>
            public static NavBoxServiceHostingPortInfo GetPortInfo(this INavStation operations, string name)
            {
                return operations.GetPortInfoAsync(name).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets information about the port given port name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='name'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<NavBoxServiceHostingPortInfo> GetPortInfoAsync(this INavStation operations, string name, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetPortInfoWithHttpMessagesAsync(name, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sets port data by passing information about the port.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='info'>
            /// </param>
            public static object SetPortInfo(this INavStation operations, NavBoxServiceHostingPortInfo info)
            {
                return operations.SetPortInfoAsync(info).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sets port data by passing information about the port.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='info'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> SetPortInfoAsync(this INavStation operations, NavBoxServiceHostingPortInfo info, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SetPortInfoWithHttpMessagesAsync(info, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Removes port data given port name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='name'>
            /// </param>
            public static void ErasePort(this INavStation operations, string name)
            {
                operations.ErasePortAsync(name).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Removes port data given port name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='name'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task ErasePortAsync(this INavStation operations, string name, CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.ErasePortWithHttpMessagesAsync(name, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// Tries to find ports with matching name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='portName'>
            /// </param>
            public static IList<string> FindPortsByName(this INavStation operations, string portName)
            {
                return operations.FindPortsByNameAsync(portName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Tries to find ports with matching name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='portName'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<string>> FindPortsByNameAsync(this INavStation operations, string portName, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.FindPortsByNameWithHttpMessagesAsync(portName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Checks if ENP viewer is registered with the NavBox
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='hostname'>
            /// HostName of computer running ENP viewer.
            /// </param>
            /// <param name='version'>
            /// Version of ENP Viewer.
            /// </param>
            public static bool? IsENPViewerRegistered(this INavStation operations, string hostname, string version)
            {
                return operations.IsENPViewerRegisteredAsync(hostname, version).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Checks if ENP viewer is registered with the NavBox
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='hostname'>
            /// HostName of computer running ENP viewer.
            /// </param>
            /// <param name='version'>
            /// Version of ENP Viewer.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> IsENPViewerRegisteredAsync(this INavStation operations, string hostname, string version, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.IsENPViewerRegisteredWithHttpMessagesAsync(hostname, version, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Registers ENP viewer with the NavBox.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='hostname'>
            /// HostName of computer running ENP viewer.
            /// </param>
            /// <param name='version'>
            /// Version of ENP Viewer.
            /// </param>
            /// <param name='machineData'>
            /// </param>
            public static object RegisterENPViewer(this INavStation operations, string hostname, string version, string machineData)
            {
                return operations.RegisterENPViewerAsync(hostname, version, machineData).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Registers ENP viewer with the NavBox.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='hostname'>
            /// HostName of computer running ENP viewer.
            /// </param>
            /// <param name='version'>
            /// Version of ENP Viewer.
            /// </param>
            /// <param name='machineData'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<object> RegisterENPViewerAsync(this INavStation operations, string hostname, string version, string machineData, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.RegisterENPViewerWithHttpMessagesAsync(hostname, version, machineData, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the status if AENP SDK is enabled.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static bool? IsAENPSDKEnabled(this INavStation operations)
            {
                return operations.IsAENPSDKEnabledAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the status if AENP SDK is enabled.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> IsAENPSDKEnabledAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.IsAENPSDKEnabledWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the vessel name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetVesselName(this INavStation operations)
            {
                return operations.GetVesselNameAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the vessel name.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetVesselNameAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetVesselNameWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the publications list.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxServiceHostingPublication> GetPublicationsList(this INavStation operations)
            {
                return operations.GetPublicationsListAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the publications list.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxServiceHostingPublication>> GetPublicationsListAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetPublicationsListWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Finds publications that contain the given text.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='searchText'>
            /// </param>
            public static IList<NavBoxServiceHostingPublication> FindInPublications(this INavStation operations, string searchText)
            {
                return operations.FindInPublicationsAsync(searchText).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Finds publications that contain the given text.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='searchText'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxServiceHostingPublication>> FindInPublicationsAsync(this INavStation operations, string searchText, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.FindInPublicationsWithHttpMessagesAsync(searchText, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the vessel name, IMO number, MMSI number, etc.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static NavBoxServiceHostingVesselStaticData GetVesselStaticData(this INavStation operations)
            {
                return operations.GetVesselStaticDataAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the vessel name, IMO number, MMSI number, etc.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<NavBoxServiceHostingVesselStaticData> GetVesselStaticDataAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetVesselStaticDataWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetVesselData
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static APIInternalModelsGetVesselDataResponse GetVesselData(this INavStation operations)
            {
                return operations.GetVesselDataAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetVesselData
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<APIInternalModelsGetVesselDataResponse> GetVesselDataAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetVesselDataWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sends a request to simulate the given waypoints.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='waypoints'>
            /// A list of waypoints to simulate.
            /// </param>
            public static APIInternalModelsDorvinoSimulateResponse DorvinoSimulate(this INavStation operations, IList<DorvinoDataContractWaypoint> waypoints)
            {
                return operations.DorvinoSimulateAsync(waypoints).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sends a request to simulate the given waypoints.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='waypoints'>
            /// A list of waypoints to simulate.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<APIInternalModelsDorvinoSimulateResponse> DorvinoSimulateAsync(this INavStation operations, IList<DorvinoDataContractWaypoint> waypoints, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.DorvinoSimulateWithHttpMessagesAsync(waypoints, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Lists all voyages that were saved previously.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<string> DorvinoGetVoyageList(this INavStation operations)
            {
                return operations.DorvinoGetVoyageListAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Lists all voyages that were saved previously.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<string>> DorvinoGetVoyageListAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.DorvinoGetVoyageListWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Retrieves a single voyage that was saved previously.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='voyageId'>
            /// </param>
            public static string DorvinoGetVoyage(this INavStation operations, string voyageId)
            {
                return operations.DorvinoGetVoyageAsync(voyageId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves a single voyage that was saved previously.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='voyageId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DorvinoGetVoyageAsync(this INavStation operations, string voyageId, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.DorvinoGetVoyageWithHttpMessagesAsync(voyageId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Deletes one voyage identified by <paramref name="voyageId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='voyageId'>
            /// </param>
            public static void DorvinoDeleteVoyage(this INavStation operations, string voyageId)
            {
                operations.DorvinoDeleteVoyageAsync(voyageId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes one voyage identified by <paramref name="voyageId"/>.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='voyageId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DorvinoDeleteVoyageAsync(this INavStation operations, string voyageId, CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.DorvinoDeleteVoyageWithHttpMessagesAsync(voyageId, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// Looks up the newest voyage.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static APIInternalModelsDorvinoGetNewestVoyageResponse DorvinoGetNewestVoyage(this INavStation operations)
            {
                return operations.DorvinoGetNewestVoyageAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Looks up the newest voyage.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<APIInternalModelsDorvinoGetNewestVoyageResponse> DorvinoGetNewestVoyageAsync(this INavStation operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.DorvinoGetNewestVoyageWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sends the NVI data.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='nvi'>
            /// </param>
            public static string DorvinoSendNVI(this INavStation operations, DorvinoDataContractNVI nvi)
            {
                return operations.DorvinoSendNVIAsync(nvi).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sends the NVI data.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='nvi'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DorvinoSendNVIAsync(this INavStation operations, DorvinoDataContractNVI nvi, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.DorvinoSendNVIWithHttpMessagesAsync(nvi, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }

}
