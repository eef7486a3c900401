/*
 * Shared base for landing-page components that holds the type tag, template id, order and required
 * variables; the constructor starts RequiredVariables as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public abstract class LandingPageComponentBase : KnownTypesBase
{
    [DataMember]
    public LandingPageComponentType LandingPageComponentType { get; set; }

    [DataMember]
    public Guid RazorTemplateId { get; set; }

    /// <summary>
    /// A byte, so order values run from 0 to 255.
    /// </summary>
    [DataMember]
    public byte Order { get; set; }

    [DataMember]
    public List<ICampaignVariable> RequiredVariables { get; set; }
    public LandingPageComponentBase()
    {

        RequiredVariables = new List<ICampaignVariable>();
    }

}
