/*
 * Turns one NavBox API call into an HTTP exchange and back. The untyped SendAsync does the work:
 * it builds the URL and query, adds custom headers and the JSON body, lets the client's
 * credentials sign the request, then sends it with the client's HttpClient. SendAsync<T> and
 * SendForStreamAsync run it and then read the content as JSON or as a stream. On success the
 * returned response owns both messages, so callers dispose it.
 */
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Sends one operation of the NavBox internal API for the operation groups: the request goes to
    /// BaseUri + path (for example api/NavTracker/GetRoutes) with the scalar parameters in the query
    /// string and the model parameter as a JSON body, signed by the client's credentials. A status
    /// other than success throws HttpOperationException; the JSON answer becomes the Body.
    /// </summary>
    internal static class HttpOperations
    {
        internal static async Task<HttpOperationResponse<T>> SendAsync<T>(NavBoxInternalApiClient client, string method, string path, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Only success statuses get past this call. The whole content is read as a string
            // before parsing, so a parse failure can report it.
            var _result = await SendAsync(client, method, path, body, customHeaders, cancellationToken, query).ConfigureAwait(false);
            string _responseContent = await _result.Response.Content.ReadAsStringAsync().ConfigureAwait(false);
            try
            {
                return new HttpOperationResponse<T>
                {
                    Request = _result.Request,
                    Response = _result.Response,
                    Body = SafeJsonConvert.DeserializeObject<T>(_responseContent, client.DeserializationSettings)
                };
            }
            catch (JsonException ex)
            {
                // On a parse failure no response object reaches the caller, so the messages are
                // closed here.
                _result.Dispose();
                throw new SerializationException("Unable to deserialize the response.", _responseContent, ex);
            }
        }

        /// <summary>
        /// The body stays an open stream: the caller disposes it, and with it the response.
        /// </summary>
        internal static async Task<HttpOperationResponse<Stream>> SendForStreamAsync(NavBoxInternalApiClient client, string method, string path, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Unlike SendAsync<T>, there is no JSON step, so the bytes of a success answer are
            // passed on as they are.
            var _result = await SendAsync(client, method, path, null, customHeaders, cancellationToken, query).ConfigureAwait(false);
            return new HttpOperationResponse<Stream>
            {
                Request = _result.Request,
                Response = _result.Response,
                Body = await _result.Response.Content.ReadAsStreamAsync().ConfigureAwait(false)
            };
        }

        internal static async Task<HttpOperationResponse> SendAsync(NavBoxInternalApiClient client, string method, string path, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Construct URL: null query values are left out, the others are written as JSON
            // scalars without quotes (ISO dates in UTC, true/false) and escaped.
            var _baseUrl = client.BaseUri.AbsoluteUri;
            var _url = new Uri(new Uri(_baseUrl + (_baseUrl.EndsWith("/") ? "" : "/")), path).ToString();
            // For example, ("routeName", "a b") and ("id", 7) become routeName=a%20b&id=7. Strings
            // skip the serializer, so they are never wrapped in quotes.
            var _queryParameters = query.Where(q => q.Value != null)
                .Select(q => q.Name + "=" + Uri.EscapeDataString(q.Value as string ?? SafeJsonConvert.SerializeObject(q.Value, client.SerializationSettings).Trim('"')))
                .ToList();
            if (_queryParameters.Count > 0)
            {
                _url += "?" + string.Join("&", _queryParameters);
            }
            var _httpRequest = new HttpRequestMessage(new HttpMethod(method), _url);
            if (customHeaders != null)
            {
                foreach (var _header in customHeaders)
                {
                    // Removing first makes a custom header replace any existing value instead of
                    // adding a second one. The unvalidated add accepts values that the typed
                    // header parsers would reject.
                    _httpRequest.Headers.Remove(_header.Key);
                    _httpRequest.Headers.TryAddWithoutValidation(_header.Key, _header.Value);
                }
            }
            string _requestContent = null;
            if (body != null)
            {
                // The serialized text is kept for the error wrapper below.
                _requestContent = SafeJsonConvert.SerializeObject(body, client.SerializationSettings);
                _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8, "application/json");
            }
            if (client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Signing comes after the URL, headers and body are final, so the credentials see
                // the request as it will be sent.
                await client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            cancellationToken.ThrowIfCancellationRequested();
            var _httpResponse = await client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (!_httpResponse.IsSuccessStatusCode)
            {
                var ex = new HttpOperationException(string.Format("Operation returned an invalid status code '{0}'", _httpResponse.StatusCode));
                // The content is read before the response is disposed and is copied into the
                // wrappers. That way the exception still shows the status and both bodies after
                // the messages are gone.
                string _responseContent = _httpResponse.Content != null ? await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;
                ex.Request = new HttpRequestMessageWrapper(_httpRequest, _requestContent);
                ex.Response = new HttpResponseMessageWrapper(_httpResponse, _responseContent);
                _httpRequest.Dispose();
                _httpResponse.Dispose();
                throw ex;
            }
            return new HttpOperationResponse { Request = _httpRequest, Response = _httpResponse };
        }
    }
}
