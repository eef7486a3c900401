using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Describes a free text input, for the user interface.
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class DynamicStringInputInfo
    {
    }

    /// <summary>
    /// Describes the text keys of a lookup table, for the user interface.
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class DynamicDictionaryStringKeyInfo
    {
    }
}
