using Evvovel.Core.Data.Shared;
using Evvovel.Core.Helpers;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Evvovel.Core.Services
{
    /// <summary>
    /// Test API that is loosely typed and which lets us easily call our services over http.   It should be noted that the 
    /// calls to the service fabric are based entirely around REST with no authentication whatsoever.  You must include a Entity-specific
    /// token key/value to the http call as an authorization header.   If the token doesn't match, the services will return invalid data.  
    /// </summary>
    public class ServiceFabricGetOnlyAPI<T> : IServiceFabricGetOnlyAPI<T>
    {
        private HttpClient _client = null;
        private string _url = null;
        private string _token = null;

        public ServiceFabricGetOnlyAPI(string url, HttpClient httpClient)
        {
            _url = url;
            _client = httpClient;
        }

        public ServiceFabricGetOnlyAPI(string url, string token)
        {
            _url = url;
            // The client may be shared, so the token goes on each request of this instance, not on
            // the client's default headers.
            _client = SharedHttpClient.Client;
            _token = token;
        }

        /// <summary>
        /// Gets the base URL
        /// </summary>
        /// <returns></returns>
        private string GetURL(SerializationType serializationType = SerializationType.Unknown)
        {
            string controllerName = typeof(T).Name;
            // A null url becomes empty, leaving just the serialization path.
            string stem = _url ?? "";
            string serializationPath = ServiceFabricAPI<T>.GetSerializationPath(serializationType);

            // now we have to adjust the stem so that it inserts it in the "right" place for the 
            //  serialization type.
            // so appending to controller?something=5 isn't the desired final.
            // instead we want controller/json?something=5

            int idx = stem.IndexOf("?");
            // Example: "svc/Campaign?x=5" with Json gives "svc/Campaign/json?x=5". A "?" at
            // position 0 is not treated as a query start, so the path is appended after it.
            if (idx > 0)
            {
                string beforeQuery = stem.Substring(0, idx);
                string query = stem.Substring(idx);

                stem = beforeQuery + serializationPath + query;
            }
            else
            {
                stem = stem + serializationPath;
            }

            return stem;
        }

        public async Task<T> GetAsync(SerializationType serializationType = SerializationType.Unknown)
        {
            HttpResponseMessage response = await ServiceFabricAPI<T>.SendAsync(this._client, this._token, HttpMethod.Get, this.GetURL(serializationType));
            // Failures throw HttpRequestException; the response body is not read.
            response.EnsureSuccessStatusCode();
            return SerializationHelper.Deserialize<T>(await response.Content.ReadAsStringAsync(), serializationType);
        }
    }
}
