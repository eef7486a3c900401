/*
 * Byte-backed enum of parameter kinds, with Unknown as the zero default.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum PromptlyParameter : byte
    {
        Unknown = 0,
        GenericAppName = 1,
        UserName = 2,
        Password = 3,
    }
}
