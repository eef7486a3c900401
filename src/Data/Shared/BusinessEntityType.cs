/*
 * Byte-backed business entity kinds, with Unknown as the zero default.
 */
namespace Evvovel.Core.Data.Shared
{




    public enum BusinessEntityType : byte
    {
        Unknown = 0,
        Account,
        Group,
        Practice,
    }
}
