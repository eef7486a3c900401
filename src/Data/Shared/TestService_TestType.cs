/*
 * Byte-backed enum of test kinds with display text, in two numbered ranges: service tests at 1 to
 * 8 and Service Fabric tests starting at 20.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum TestService_TestType : byte
    {
        [Description("Unknown")]                    Unknown                 = 0,
        [Description("API")]                        API                     = 1,
        [Description("Business Entity")]            BusinessEntity          = 2,
        /// <summary>
        /// CampaignCatalog displays as Journey, and CampaignSubscriberActor as Subscriber Actor.
        /// </summary>
        [Description("Journey")]                    CampaignCatalog         = 3,
        [Description("Subscriber Actor")]           CampaignSubscriberActor = 4,
        [Description("SMS Outbound")]               SMSOutbound             = 5,
        [Description("Subscriber Search")]          SubscriberSearch        = 6,
        [Description("Landing Page Template")]      LandingPageTemplate     = 7,
        /// <summary>
        /// Values 9 to 19 are left unused, between LandingPage and the Service Fabric range.
        /// </summary>
        [Description("Landing Page")]               LandingPage             = 8,

        // Service Fabric starts at 20
        [Description("Service Fabric - General")]   SFGeneral               = 20
    }
}
