/*
 * Forwards data-layer, data-object, permission, fleet, NavBox, weather-subscription and report
 * requests to the NavTracker back-end API. Every method opens its own NavTrackerApiClient from the
 * class's address, token provider and shared client handler, runs one call through ApiCall, and
 * disposes the client when its using block ends, so no client state carries from one call to the
 * next. Reads return the Data of the response wrapper, while writes return true only when the
 * wrapper's Status is Success. UpdateDataObject chooses between create and update from the
 * object's Id, and GetVesselNavSyncNavBoxReport turns a returned stream into a byte array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Rest;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport
{
    partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        public IList<DataLayerInfoViewModel> GetDataLayers()
        {
            // Each call gets a fresh TokenCredentials over _tokenProvider and a new
            // RestApiResponseHandler, while _clientHandler is the single instance passed in by
            // every method here.
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                // Only the Data payload is returned and the wrapper's Status is not checked, so
                // callers receive whatever Data the wrapper holds.
                return apiClient.ApiCall(client => client.GetDataLayers()).Data;
            }
        }

        public IList<DataLayerObjectInfoViewModel> GetAllObjects()
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return apiClient.ApiCall(client => client.GetLayerDataObjects(0)).Data;
            }
        }

        public DataLayerObjectInfoViewModel GetDataObject(int objectId)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return apiClient.ApiCall(client => client.GetLayerDataObject(objectId)).Data;
            }
        }

        /// <summary>
        /// Saves one object by creating or updating it, and reports the resulting Id through id.
        /// </summary>
        public bool UpdateDataObject(DataLayerObjectInfoViewModel dataObject, out int id)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
            )
            {
                // An Id that is null, 0 or negative marks the object as new, so Id = null goes to
                // CreateLayerDataObject, while Id = 7 goes to UpdateLayerDataObject(7, ...).
                if ((dataObject.Id == null || dataObject.Id <= 0))
                {
                    ApiResponseWrapper<DataLayerObjectInfoViewModel> createResult =
                        apiClient.ApiCall(client => client.CreateLayerDataObject(dataObject.LayerId.GetValueOrDefault(), dataObject));
                    // id falls back to 0 when the response carries no object or the object has no
                    // Id.
                    id = createResult.Data?.Id ?? 0;
                    return createResult.Status == ApiResponseStatusEnum.Success;
                }
                else
                {
                    // The Id is known to be positive on this branch, so .Value cannot throw.
                    var updateResult =
                        apiClient.ApiCall(client => client.UpdateLayerDataObject(dataObject.Id.Value, dataObject));
                    id = updateResult.Data?.Id ?? 0;
                    return updateResult.Status == ApiResponseStatusEnum.Success;
                }
            }
        }

        public bool DeleteDataObject(int objectId)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                // The block-bodied lambda discards any result, so only the wrapper's Status
                // decides the return value.
                return apiClient.ApiCall(client => { client.DeleteLayerDataObject(objectId); }).Status ==
                       ApiResponseStatusEnum.Success;
            }
        }
        
        public PermissionsOnDataObject GetDataObjectPermissions(int objectId)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return apiClient.ApiCall(client => client.GetLayerDataObjectPermissions(objectId)).Data;
            }
        }

        public bool UpdateDataObjectPermissions(int objectId, PermissionsOnDataObject permissions)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                // As in DeleteDataObject, nothing from the call is read and only a Success status
                // yields true.
                return apiClient.ApiCall(client => { client.UpdateLayerDataObjectPermissions(objectId, permissions); })
                           .Status ==
                       ApiResponseStatusEnum.Success;
            }
        }
        
        /// <summary>
        /// customerId is passed through unchanged, including null.
        /// </summary>
        public IList<VesselBaseDataViewModel> GetFleet(int? customerId, VesselStatusEnum? status)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                // A status value is sent as its enum member name from ToString, and a null status
                // sends null instead of a name.
                return
                    apiClient.ApiCall(
                        client =>
                            client.GetFleet(customerId, status.HasValue ? status.ToString() : null))
                             .Data;
            }
        }

        /// <summary>
        /// from and to go straight to the API, and nothing here checks their order.
        /// </summary>
        public NavSyncNavBoxInfoViewModel GetVesselNavSyncNavBoxInfo(int vesselId,
            DateTime from, DateTime to)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return
                    apiClient.ApiCall(client => client.GetVesselNavSyncNavBoxInfo(vesselId, from, to)).Data;
            }
        }

        public bool SetVesselDataUpdateMaxSize(int vesselId, int updateMaxSize)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return
                    apiClient.ApiCall(client =>
                        {
                            // Nothing from the update is read, so the result depends only on
                            // whether the wrapper's Status equals Success.
                            client.UpdateVesselDataUpdateMaxSize(vesselId, updateMaxSize);
                        })
                             .Status ==
                    ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// Returns the command result model from Data instead of a bool, so callers read the
        /// outcome from that model.
        /// </summary>
        public UpdateNavboxCommandResultViewModel UpdateDataOnVesselNavBox(int vesselId)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return
                    apiClient.ApiCall(client => client.UpdateDataOnVesselNavBox(vesselId)).Data;
            }
        }

        /// <summary>
        /// Returns the subscription model from Data and does not look at Status.
        /// </summary>
        public WeatherSubscriptionInfoViewModel GetVesselWeatherSubscription(int vesselId)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return
                    apiClient.ApiCall(client => client.GetVesselWeatherSubscription(vesselId)).Data;
            }
        }

        public bool SetVesselWeatherSubscription(int vesselId, WeatherSubscriptionInfoViewModel info)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {
                return
                    apiClient.ApiCall(client =>
                    {
                        // The info model is sent as given, and the outcome is reduced to a Success
                        // check on the wrapper's Status.
                        client.UpdateVesselWeatherSubscription(vesselId, info);
                    })
                             .Status ==
                    ApiResponseStatusEnum.Success;
            }
        }
        
        /// <summary>
        /// Fetches the vessel's report at reportUrl and returns its contents as bytes.
        /// </summary>
        public byte[] GetVesselNavSyncNavBoxReport(int vesselId, string reportUrl)
        {
            using (
                NavTrackerApiClient apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler())
                )
            {            
                var reportResult = apiClient.ApiCall(client => client.GetVesselNavBoxNavSyncReport(vesselId, reportUrl));
                // A null wrapper or null Data both yield null. Otherwise
                // StreamHelper.StreamToByteArray reads the returned stream into an array inside
                // the using block, before the client is disposed.
                return reportResult?.Data != null ? StreamHelper.StreamToByteArray(reportResult.Data) : null;
                
            }
        }
    }
}
