/*
 * Byte-backed sources of incoming messages; Twilio is zero and so the default, and numbers jump to
 * 10 for simulated and 100 for testing sources.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IncomingMessageType : byte
    {
        [Description("Twilio")]
        Twilio = 0,
        [Description("Vibes")]
        Vibes = 1,
        [Description("Kaleyra")]
        Kaleyra = 2,

        [Description("Simulated")]
        SimulatedPushPortal = 10,
        [Description("Testing")]
        Testing = 100,
    }
}
