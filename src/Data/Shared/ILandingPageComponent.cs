/*
 * Contract for a landing page component: its component type, a Razor template id, and the campaign
 * variables it requires.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{

    public interface ILandingPageComponent
    {
        LandingPageComponentType LandingPageComponentType { get; set; }
        Guid RazorTemplateId { get; set; }
        List<ICampaignVariable> RequiredVariables { get; set; }
    }
}
