/*
 * Describes what a messaging number provider supports: the number types, the maximum alpha code
 * length and a regex for alpha codes. All three are settable only at initialization, and
 * SupportedTypes starts as an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    public class MessagingNumberProviderCapabilities
    {
        public IEnumerable<MessagingNumberType> SupportedTypes { get; init; } = Enumerable.Empty<MessagingNumberType>();

        public int MaxAlphaCodeLength { get; init; }

        public string SupportedAlphaCodeRegex { get; init; }

        
    }
}
