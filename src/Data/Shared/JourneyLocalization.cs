/*
 * Per-language journey text: a language code with sign-up form intro and confirmation text, portal
 * title and description, explainer text, and link preview title and description.
 * JourneyLocalizationValidator checks each entry.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    [Validator(typeof(JourneyLocalizationValidator))]
    public class JourneyLocalization
    {
        [DataMember]
        public LocalizationLanguageCode Language { get; set; }
        [DataMember]
        public string RecipientSignUpFormIntroductionText { get; set; }
        [DataMember]
        public string RecipientSignUpFormConfirmationText { get; set; }
        [DataMember]
        public string PortalTitle { get; set; }
        [DataMember]
        public string PortalDescription { get; set; }
        [DataMember]
        public string DigitalCardExplainerText { get; set; }
        [DataMember]
        public string LinkPreviewTitle { get; set; }
        [DataMember]
        public string LinkPreviewDescription { get; set; }
    }
}
