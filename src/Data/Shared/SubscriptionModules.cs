/*
 * Byte-backed enum of subscription modules numbered 1 to 4, with Unknown at zero.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum SubscriptionModules : byte
    {
        Unknown     =   0,
        Engagement  =   1,
        Analytics   =   2,
        Training    =   3,
        Community   =   4
    }
}
