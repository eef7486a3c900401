/*
 * Maps each messaging number provider to its capabilities: which number types it supports and,
 * where alpha codes are allowed, their length limit and pattern. GetCapabilities looks the
 * provider up in one static table built once. A provider absent from the table gets a fresh
 * default capabilities object, the same settings Unknown maps to.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Extension methods
    /// </summary>
    public static class MessagingNumberProviderExtensions
    {
        /// <summary>
        /// Get the capabilities of the selected provider 
        /// </summary>
        /// <param name="provider">The provider</param>
        /// <returns>The provider capabilities</returns>
        public static MessagingNumberProviderCapabilities GetCapabilities(
            this MessagingNumberProvider provider)
        {
            // Returns a new instance on each miss, so changing it never alters the shared table.
            return AllCapabilities.TryGetValue(provider, out var capabilities)
                ? capabilities
                : new MessagingNumberProviderCapabilities();
        }

        /// <summary>
        /// Expression-bodied, so every read builds a new list. The table initializer can therefore
        /// use it without depending on static field order.
        /// </summary>
        private static IEnumerable<MessagingNumberType> NumericTypes =>
            new List<MessagingNumberType>
            {
                MessagingNumberType.Dedicated,
                MessagingNumberType.ProgramReference,
                MessagingNumberType.NationalRoutingOnly
            };

        private static IEnumerable<MessagingNumberType> AllTypes =>
            NumericTypes.Union(new List<MessagingNumberType>
            {
                MessagingNumberType.AlphaCode,
            });

        /// <summary>
        /// The two providers that allow alpha codes share a pattern of 1 to 11 letters, digits or
        /// spaces, matching MaxAlphaCodeLength. For example, "Shop 24" (7 characters) passes, while
        /// "Shop-24" fails on the hyphen.
        /// </summary>
        internal static Dictionary<MessagingNumberProvider, MessagingNumberProviderCapabilities>
            AllCapabilities { get; } = new()
            {
                {MessagingNumberProvider.Unknown, new MessagingNumberProviderCapabilities()},
                {
                    MessagingNumberProvider.Aspect,
                    new MessagingNumberProviderCapabilities
                    {
                        SupportedTypes = NumericTypes
                    }
                },
                {
                    MessagingNumberProvider.Mitto,
                    new MessagingNumberProviderCapabilities
                    {
                        SupportedTypes = AllTypes,
                        MaxAlphaCodeLength = 11,
                        SupportedAlphaCodeRegex = "^[ A-Za-z0-9]{1,11}$",
                    }
                },
                {
                    MessagingNumberProvider.LocalOverride,
                    new MessagingNumberProviderCapabilities
                    {
                        SupportedTypes = AllTypes,
                        MaxAlphaCodeLength = 11,
                        SupportedAlphaCodeRegex = "^[ A-Za-z0-9]{1,11}$",
                    }
                }
            };
    }
}
