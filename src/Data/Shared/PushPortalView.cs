using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// PushPortalView
    /// </summary>
    [DataContract]
    [Validator(typeof(PushPortalViewValidator))]
    [Obsolete("Use JourneySendView instead.")]
    public class PushPortalView : KnownTypesBase, IExtensibleDataObject
    {
        private ExtensionDataObject theData;

        /// <summary>
        /// Mandatory
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        /// <summary>
        /// The target phone number
        /// </summary>
        [DataMember]
        public String PhoneNumber { get; set; }

        /// <summary>
        /// The campaign trace id
        /// </summary>
        [DataMember]
        public Guid TraceId { get; set; }

        /// <summary>
        /// The child campaign to use
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(ChildJourney), false)]
        public Guid ChildCampaignId { get; set; }

        /// <summary>
        /// The type of view
        /// </summary>
        [DataMember]
        public PushPortalType Type { get; set; }

        /// <summary>
        /// The custom variables to send with the evvovel create method
        /// </summary>
        [DataMember]
        public SubscriberVariable[] Variables { get; set; }

        /// <summary>
        /// The initiating business user performing the send operation
        /// </summary>
        [DataMember]
        public Guid UserId { get; set; }
        
        /// <summary>
        /// PushPortalView constructor
        /// </summary>
        public PushPortalView()
        {
            // Starts as an empty array, so the language variable rule fails when no variables are
            // given, instead of throwing.
            Variables = new List<SubscriberVariable>().ToArray();
            // Each view gets a new trace id, so TraceId NotEmpty passes unless it is explicitly
            // set to Guid.Empty.
            TraceId = Guid.NewGuid();
        }
    }
    public class PushPortalViewValidator : AbstractValidator<PushPortalView>
    {
        public PushPortalViewValidator()
        {
            RuleFor(x => x.PhoneNumber).NotEmpty();
            RuleFor(x => x.TraceId).NotEmpty();
            RuleFor(x => x.PhoneNumber).IsPhoneNumber();
            RuleFor(x => x.ChildCampaignId).NotEmpty();
            // NotEmpty on an enum rejects its default value, so Type must be set explicitly.
            RuleFor(x => x.Type).NotEmpty();
            // A null Variables array makes this rule throw rather than fail; the constructor
            // prevents that only if nothing sets it to null.
            RuleFor(x => x.Variables).Must(x => x.Any(v => v.Name == "LocalizationLanguageCode"));
        }
    }
}
