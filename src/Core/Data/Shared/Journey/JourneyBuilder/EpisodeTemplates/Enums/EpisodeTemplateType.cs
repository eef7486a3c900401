/*
 * Names the kinds of episode template as byte values, with Unknown as the zero default.
 */
using System.ComponentModel;

namespace Core.Data.Shared.Journey.JourneyBuilder.EpisodeTemplates.Enums
{
    public enum EpisodeTemplateType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Saas Journey")]
        SaaSJourney,
    }
}
