/*
 * Wraps a model serialized by SerializationHelper in a StringContent whose media type follows the
 * chosen serialization type.
 */
using System;
using System.Net.Http.Headers;

namespace Evvovel.Core.Helpers
{
    /// <summary>
    /// Helpers to create http content
    /// </summary>
    public static class HttpContentHelpers
    {
        /// <summary>
        /// Returns null when model is null. The content type header set after construction replaces
        /// the one the StringContent was created with, so the content states JSON or XML.
        /// </summary>
        public static System.Net.Http.StringContent CreateHttpStringContent<TModel>(this TModel model, Evvovel.Core.Data.Shared.SerializationType serializationType)
        {
            System.Net.Http.StringContent? content = null;

            if (model != null)
            {
                // The same serializationType goes to both the serializer and GetHeader, so the
                // body and the header agree.
                content = new System.Net.Http.StringContent(SerializationHelper.Serialize<TModel>(model, serializationType));
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(GetHeader(serializationType));
            }

            return content;
        }

        /// <summary>
        /// Unknown falls back to DataContractXml, so it yields application/xml like both XML kinds;
        /// any other value throws.
        /// </summary>
        private static string GetHeader(Evvovel.Core.Data.Shared.SerializationType serializationType)
        {
            if (serializationType == Evvovel.Core.Data.Shared.SerializationType.Unknown)
            {
                serializationType = Evvovel.Core.Data.Shared.SerializationType.DataContractXml;
            }

            if (serializationType == Evvovel.Core.Data.Shared.SerializationType.Json)
            {
                return "application/json";
            }
            else if (serializationType == Evvovel.Core.Data.Shared.SerializationType.Xml || serializationType == Evvovel.Core.Data.Shared.SerializationType.DataContractXml)
            {
                return "application/xml";
            }
            else
            {
                throw new System.InvalidOperationException($"Header valud cannot be determined for type {serializationType}");
            }
        }
    }
}
