/*
 * Calls a REST service for one entity type T over HTTP. Every method builds a URL from GetURL plus
 * an action segment and a serialization suffix, and sends it through SendAsync. A successful body
 * is deserialized with the same SerializationType that was sent. SendAsync adds a Bearer header
 * only when the instance holds a token. The POST and DELETE methods turn an error response into an
 * InvalidOperationException carrying the server's error text, while the GET methods let
 * EnsureSuccessStatusCode throw. TypeNameOverrides is read on every call to GetURL.
 */
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Text.Json;

namespace Evvovel.Core.Services
{
    /// <summary>
    /// Test API that is loosely typed and which lets us easily call our services over http.   It should be noted that the 
    /// calls to the service fabric are based entirely around REST with no authentication whatsoever.  You must include a Entity-specific
    /// token key/value to the http call as an authorization header.   If the token doesn't match, the services will return invalid data.  
    /// </summary>
    public class ServiceFabricAPI<T> : IServiceFabricAPI<T>
    {
        private HttpClient _client = null;
        private string _urlRoot = null;
        private string _controllerPrefix = null;
        /// <summary>
        /// Stays null with the HttpClient constructor, so those instances send no Authorization
        /// header of their own.
        /// </summary>
        private string _token = null;

        /// <summary>
        /// GetURL joins urlRoot, "api/" and controllerPrefix with no separators, so urlRoot should
        /// end with a slash, and so should a non-empty prefix; with prefix "admin/" and T named
        /// Campaign the base becomes urlRoot + "api/admin/Campaign".
        /// </summary>
        public ServiceFabricAPI(string urlRoot, HttpClient httpClient, string controllerPrefix="")
        {
            _urlRoot = urlRoot;
            _client = httpClient;
            _controllerPrefix = controllerPrefix;
        }

        /// <summary>
        /// Leaves _controllerPrefix null; string concatenation treats null as empty, so these URLs
        /// carry no prefix.
        /// </summary>
        public ServiceFabricAPI(string urlRoot, string token)
        {
            _urlRoot = urlRoot;
            // The client may be shared, so the token goes on each request of this instance, not on
            // the client's default headers.
            _client = SharedHttpClient.Client;
            _token = token;
        }

        /// <summary>
        /// Sends one request through the client, with the token as its Bearer authorization when one
        /// was given.
        /// </summary>
        internal static Task<HttpResponseMessage> SendAsync(HttpClient client, string token, HttpMethod method, string url, HttpContent content = null)
        {
            // A new request message per call keeps the token on this request only.
            var request = new HttpRequestMessage(method, url) { Content = content };
            if (token != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            return client.SendAsync(request);
        }

        /// <summary>
        /// Gets the base URL
        /// </summary>
        /// <returns></returns>
        private string GetURL()
        {
            string controllerName;
            // An entry registered for T replaces the type's own Name as the controller segment.
            if (!TypeNameOverrides.TryGetValue(typeof(T), out controllerName))
            {
                controllerName = typeof(T).Name;
            }

            return _urlRoot + "api/" + _controllerPrefix + controllerName;
        }

        /// <summary>
        /// Always throws; the generic return type only lets callers write return await on it from
        /// methods returning T or bool.
        /// </summary>
        private async Task<TResponse> ThrowInvalidOperationErrorBecauseOfFailure<TResponse>(HttpResponseMessage response)
        {
            string resultData = await response.Content.ReadAsStringAsync();
            try
            {
                // try serializing in the new return style
                ApiErrorResponse apiResponse = System.Text.Json.JsonSerializer.Deserialize<ApiErrorResponse>(resultData);
                // The body is first read as an ApiErrorResponse; if that parse throws, or gives no
                // Error, the raw body text becomes the message.
                resultData = apiResponse?.Error ?? resultData;
            }
            catch (Exception)
            {

            }
            throw new InvalidOperationException(resultData);
        }

        /// <summary>
        /// Posts the item so that it is added or updated.
        /// </summary>
        /// <returns></returns>
        public async Task<T> AddOrUpdateAsync(T itemToAdd, SerializationType serializationType = SerializationType.Unknown)
        {
            // Json maps to "/json", both XML types map to "/xml", and anything else maps to
            // nothing; the same type also chooses how the body is written and how the reply is
            // read.
            string serializationPath = GetSerializationPath(serializationType);

            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Post, this.GetURL() + serializationPath, HttpContentHelpers.CreateHttpStringContent(itemToAdd, serializationType));
            if (response.IsSuccessStatusCode)
            {
                //parse result
                return SerializationHelper.Deserialize<T>(await response.Content.ReadAsStringAsync(), serializationType);
            }
            else
            {
                return await ThrowInvalidOperationErrorBecauseOfFailure<T>(response);
            }
        }

        public async Task<bool> LogAsync(T itemToLog, SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            // The log action sits before the suffix, giving base + "/log/json" for Json.
            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Post, this.GetURL() + "/log" + serializationPath , HttpContentHelpers.CreateHttpStringContent(itemToLog, serializationType));
            if (response.IsSuccessStatusCode)
            {
                //parse result
                return SerializationHelper.Deserialize<bool>(await response.Content.ReadAsStringAsync(), serializationType);
            }
            else
            {
                return await ThrowInvalidOperationErrorBecauseOfFailure<bool>(response);
            }
        }



        public async Task<bool> DeleteAsync(Guid id, SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            // DELETE sends no body; the suffix goes before the query, giving base + "/xml?id=" +
            // the Guid for Xml.
            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Delete, $"{this.GetURL()}{serializationPath}?id={id}");
            if (response.IsSuccessStatusCode)
            {
                //parse result
                return SerializationHelper.Deserialize<bool>(await response.Content.ReadAsStringAsync(), serializationType);
            }
            else
            {
                return await ThrowInvalidOperationErrorBecauseOfFailure<bool>(response);
            }
        }

        public async Task<List<T>> GetAllAsync(SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Get, this.GetURL() + "/ListAll" + serializationPath);
            // Unlike the POST and DELETE methods, a failure here throws HttpRequestException and
            // the error body is not read.
            response.EnsureSuccessStatusCode();
            return  SerializationHelper.Deserialize<List<T>>(await response.Content.ReadAsStringAsync(), serializationType);
        }

        public async Task<List<EvvovelTag>> GetAllTagsAsync(SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            // Same path layout as GetAllAsync but with the ListAllTags action, and the reply is
            // read as EvvovelTag items rather than T.
            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Get, this.GetURL() + "/ListAllTags" + serializationPath);
            response.EnsureSuccessStatusCode();
            return SerializationHelper.Deserialize<List<EvvovelTag>>(await response.Content.ReadAsStringAsync(), serializationType);
        }

        public async Task<T> GetAsync(Guid id, SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            // Same URL shape as DeleteAsync, but sent as a GET.
            HttpResponseMessage  response = await SendAsync(this._client, this._token, HttpMethod.Get, $"{this.GetURL()}{serializationPath}?id={id}");
            response.EnsureSuccessStatusCode();
            return SerializationHelper.Deserialize<T>(await response.Content.ReadAsStringAsync(), serializationType);
        }

        public async Task<List<T>> GetAllByCreatedDay(int month, int day, int year, SerializationType serializationType = SerializationType.Unknown)
        {
            string serializationPath = GetSerializationPath(serializationType);

            // The three date parts go into the query as given, with no check that they form a
            // valid date.
            HttpResponseMessage response = await SendAsync(this._client, this._token, HttpMethod.Get, $"{this.GetURL()}/GetAllByCreatedDay{serializationPath}?month={month}&day={day}&year={year}");
            response.EnsureSuccessStatusCode();
            return SerializationHelper.Deserialize<List<T>>(await response.Content.ReadAsStringAsync(), serializationType);
        }

        internal static string GetSerializationPath(SerializationType serializationType)
        {
            // Unknown and any unlisted value add no suffix, so the URL is the bare action path.
            switch (serializationType)
            {
                case SerializationType.Json:
                    return "/json";
                case SerializationType.Xml:
                case SerializationType.DataContractXml:
                    return "/xml";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Static in a generic class, so each closed ServiceFabricAPI&lt;T&gt; keeps its own
        /// dictionary, which GetURL consults on every request.
        /// </summary>
        public static Dictionary<Type, string> TypeNameOverrides = new Dictionary<Type, string>();

    }
}
