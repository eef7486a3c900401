/*
 * Byte-backed import error kinds, with Unknown as zero.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum ImportErrorType : byte
    {
        Unknown = 0,
        ChildJourneyMissing = 1,
        SubscriberIndexMissing = 2,
    }
}
