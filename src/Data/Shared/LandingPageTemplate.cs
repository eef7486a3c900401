/*
 * A named template record holding its Template text, where it came from (Source and SourceId), its
 * kind (Type) and the component type it serves. IsDefaultForType flags it as the default for its
 * type. LandingPageTemplateValidator enforces the required fields, including Id and Version
 * inherited from the base.
 */
using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(LandingPageTemplateValidator))]
    public class LandingPageTemplate : TablePrerequisite, INamed, IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public LandingPageComponentType ComponentType { get; set; }

        [DataMember]
        public TemplateSource Source { get; set; }

        [DataMember]
        public TemplateType Type { get; set; }

        [DataMember]
        public Guid SourceId { get; set; }

        [DataMember]
        public string Template { get; set; }

        [DataMember]
        public bool IsDefaultForType { get; set; }
    }
}
