/*
 * A mutable pair of strings with no validation or serialization attributes.
 */
namespace Evvovel.Core.Data.Shared;

public class KeyValuePair
{
    public string Key { get; set; }
    public string Value { get; set; }
}
