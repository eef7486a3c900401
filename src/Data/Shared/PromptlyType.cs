/*
 * Byte-backed enum of kinds, where Unknown is the zero default value.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum PromptlyType : byte
    {
        Unknown = 0,
        Default = 1,
        Compulink = 2
    }
}
