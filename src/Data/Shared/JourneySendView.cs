/*
 * Carries a request to enter a phone number into a child journey, with an entry method and named
 * subscriber variables. The constructor supplies an empty variable array and a new trace id. The
 * validator requires the phone number, trace id, child journey and entry method, and a variable
 * carrying the localization language code.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Evvovel.Core.Data.Shared;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    [Validator(typeof(JourneySendViewValidator))]
    public class JourneySendView : KnownTypesBase,IExtensibleDataObject
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }


        /// <summary>
        /// A new instance gets a unique TraceId, so the TraceId rule passes unless the id is
        /// overwritten with Guid.Empty.
        /// </summary>
        public JourneySendView()
		{
			Variables = new SubscriberVariable[] {};
            TraceId = Guid.NewGuid();
		}
		
        [DataMember]
        public string PhoneNumber { get; set; }
        
		[DataMember]
		public Guid TraceId { get; set; }
		
		[DataMember]
		[EvvovelIdReference(typeof(ChildJourney),false)]
		public Guid ChildJourneyId { get; set; }
		
		[DataMember]
		[Obsolete]
		public JourneySendType Type { get; set; }
		
		[DataMember]
        public JourneyEntryMethod EntryMethod { get; set; }
		
		[DataMember]
        public SubscriberVariable[] Variables { get; set; }

        [DataMember]
        public Guid UserId { get; set; }


    }

    public class JourneySendViewValidator : AbstractValidator<JourneySendView>
    {
        public JourneySendViewValidator()
        {
            RuleFor(x => x.PhoneNumber).NotEmpty();
            RuleFor(x => x.TraceId).NotEmpty();

            // IsPhoneNumber runs in addition to NotEmpty, so an empty number reports both rules.
            RuleFor(x => x.PhoneNumber).IsPhoneNumber();
            RuleFor(x => x.ChildJourneyId).NotEmpty();
            RuleFor(x => x.EntryMethod).NotEmpty();


            // Passes only if some variable's Name equals "LocalizationLanguageCode" exactly
            // (case-sensitive); the default empty array fails.
            RuleFor(x => x.Variables).Must(x => x.Any(v => v.Name == "LocalizationLanguageCode")); 

        }
    }
}
