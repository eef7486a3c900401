/*
 * Serialization formats with display text, backed by int rather than byte.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum SerializationType
    {
        /// <summary>
        /// Unknown is the default value of the serializationType parameters on the service
        /// interfaces below.
        /// </summary>
        [Description("Unknown")]            Unknown         = 0,
        [Description("JSON")]               Json            = 1,
        [Description("XML")]                Xml             = 2,
        [Description("Data Contract XML")]  DataContractXml = 3,
    }
}
