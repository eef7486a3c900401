/*
 * Carries the data for rendering one landing page: service source and trace ids, recipient,
 * simulation and build modes, page id and title, components, customization data, rendered pages
 * and entry method. It is a DataContract that round-trips unknown members through ExtensionData.
 * Its nested validator only requires CustomizationData to be present.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class LandingPageView : KnownTypesBase, IExtensibleDataObject
    {
        /// <summary>
        /// Holds members the data contract serializer did not recognise, so they survive a
        /// deserialize-then-serialize round trip instead of being dropped.
        /// </summary>
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember]
        public SubscriberBehaviorServiceSourceType ServiceSourceType { get; set; }
        [DataMember]
        public Guid TraceId { get; set; }
        [DataMember]
        public Guid ServiceSourceId { get; set; }
        [DataMember]
        public bool IsEmployee { get; set; }
        [DataMember]
        public LandingPageSimulationMode Simulation { get; set; }
        [DataMember]
        public Guid RecipientId { get; set; }
        [DataMember]
        public Globals.BuildMode CurrentBuildMode { get; set; }
        [DataMember]
        public string PageTitle { get; set; }
        [DataMember]
        public Guid LandingPageId { get; set; }
        /// <summary>
        /// Declared as a list of the ILandingPageComponent interface, so DataContract serialization
        /// needs each concrete component type registered as a known type.
        /// </summary>
        [DataMember]
        public List<ILandingPageComponent> Components { get; set; }
        [DataMember]
        public string LandingPageTemplateGroup { get; set; }

        [DataMember]
        public LandingPageCustomization CustomizationData { get; set; }

        [DataMember]
        public List<SubscriberCampaignRenderedLandingPage> RenderedLandingPages { get; set; }

        [DataMember]
        public JourneyEntryMethod EntryMethod { get; set; }  

        public class LandingPageViewValidator : AbstractValidator<LandingPageView>
        {
            public LandingPageViewValidator()
            {
                // Only CustomizationData is checked, so a null Components or RenderedLandingPages
                // list passes validation.
                RuleFor(x => x.CustomizationData).NotNull().WithMessage("CustomizationData cannot be null.");
            }
        }
    }
}
