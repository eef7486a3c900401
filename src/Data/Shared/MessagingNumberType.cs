using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Definition of different Message code types 
    /// also known as Number Types
    /// </summary>
    public enum MessagingNumberType : byte
    {
        /// <summary>
        /// Descriptions match the member names exactly.
        /// </summary>
        [Description("Unknown")]        Unknown = 0,
        /// <summary>
        /// Stored as a byte, so values must stay within 0 to 255 and keep their numbers.
        /// </summary>
        [Description("ShortCode")]      ShortCode = 1,
        [Description("LongCode")]       LongCode = 2,
        [Description("TollFree")]       TollFree = 3,
        [Description("AlphaCode")]      AlphaCode = 4,
        [Description("Dedicated")]      Dedicated = 5,
        [Description("ProgramReference")]       ProgramReference = 6,
        [Description("NationalRoutingOnly")]    NationalRoutingOnly = 7
    }
}
