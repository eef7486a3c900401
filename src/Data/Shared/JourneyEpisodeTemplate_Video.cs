/*
 * Defines a video episode template whose per-language copy lives in LocalizationData, and the
 * FluentValidation rules it must meet. Lookups by language go through GetVideoLocalizationData,
 * which falls back to the English entry; GetLocalizationData exposes the same result through the
 * broader localization interface. The validator checks the template's own fields and runs the
 * single-localization validator over each entry. When a reminder message is enabled, it also
 * requires reminder text in every localization.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Data.Shared.Extensions;
using Core.Data.Shared.Journey.JourneyBuilder.EpisodeTemplates.Enums;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(JourneyEpisodeTemplate_VideoValidator))]
    public class JourneyEpisodeTemplate_Video : EpisodeTemplateBase, IVideoLocalizedEpisodeTemplate, IExtensibleDataObject
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData 
        { 
            get { return theData;} 
            set { theData=value;} 
        }

        /// <summary>
        /// Copies the three display strings into a new object, so later edits to the template do
        /// not change it.
        /// </summary>
        public EpisodeTemplateDisplayInfo GetEpisodeTemplateDisplayInfo()
        {
            return new EpisodeTemplateDisplayInfo
            {
                TemplateTypeName = TemplateTypeName,
                Name = Name,
                Description = Description
            };
        }

        public IVideoEpisodeTemplateLocalization GetVideoLocalizationData(LocalizationLanguageCode language)
        {
            // First match wins when several entries share a language. If French is asked for and
            // only English and Spanish exist, the English entry is returned; with no English entry
            // either, the result is null.
            JourneyEpisodeTemplate_Video_Localization returnItem = LocalizationData.FirstOrDefault(c => c.Language == language);
            if(returnItem == null)
            {
                returnItem = LocalizationData.FirstOrDefault(c => c.Language == LocalizationLanguageCode.English);
            }
            return returnItem;
        }

        /// <summary>
        /// Fixed value, not part of the data contract, so every instance reports the same type.
        /// </summary>
        [NotDataMember]
        public EpisodeTemplateType TemplateType {
            get { return EpisodeTemplateType.SaaSJourney; }
        }

        [DataMember]
        [EvvovelIdReference(typeof(ImageLibraryRecord), allowDefaultId: true)]
        public Guid MMSImage { get; set; }
        [DataMember]
        public bool HasReminderMessage { get; set; }
        [DataMember]
        public string VideoSelection { get; set; }

        [DataMember]
        public string TemplateTypeName { get; set; } = "Video";

        private string _storedAdditionalVideoIds { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedAdditionalVideoIds))]
        public List<string> AdditionalVideoIds { get; set; }

        [DataMember]
        public bool IsCustomVideoOverrideEnabled { get; set; }

        /// <summary>
        /// Excluded from the data contract, so its value does not travel with serialized templates.
        /// </summary>
        [NotDataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public bool ShowJourneyNavigationButtons { get; set; }
        [DataMember]
        public bool ShowEpisodeNumbering { get; set; }
        [DataMember]
        public bool IncludeLegalOptOutTextInMessage { get; set; }

        private string _storedCustomRequiredVariables { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedCustomRequiredVariables))]
        public List<ICampaignVariable> CustomRequiredVariables { get; set; }

        private string _storedLocalizationData { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedLocalizationData))]
        public List<JourneyEpisodeTemplate_Video_Localization> LocalizationData { get; set; }
        
        public JourneyEpisodeTemplate_Video()
        {
            // Name starts empty, so a new template fails the Name rule in the validator until a
            // name is set.
            Name = "";
            Description = "";
            Id = Guid.NewGuid();
            LocalizationData = new List<JourneyEpisodeTemplate_Video_Localization>();
            AdditionalVideoIds = new List<string>();
            CustomRequiredVariables = new List<ICampaignVariable>();
        }

        /// <summary>
        /// Same language-then-English lookup as GetVideoLocalizationData, returned as the general
        /// localization interface.
        /// </summary>
        public IEpisodeTemplateLocalization GetLocalizationData(LocalizationLanguageCode language)
        {
            return GetVideoLocalizationData(language);
        }
    }

    public class JourneyEpisodeTemplate_VideoValidator : AbstractValidator<JourneyEpisodeTemplate_Video>
    {
        public JourneyEpisodeTemplate_VideoValidator()
        {
            RuleFor(x => x.Version).NotEqual(0);
            RuleFor(x => x.Name).NotEmpty();
            RuleForEach(x => x.LocalizationData).SetValidator(new JourneyEpisodeTemplate_SingleVideo_LocalizationValidator());
            // Adds one failure per localization lacking reminder text, naming its language; with
            // HasReminderMessage false the rule adds nothing. Two locales without reminder copy
            // yield two failures.
            RuleFor(x => x.LocalizationData).Custom((val, context) =>
            {
               if(context.InstanceToValidate.HasReminderMessage)
               {
                   foreach(JourneyEpisodeTemplate_Video_Localization x in context.InstanceToValidate.LocalizationData)
                   {
                       if(string.IsNullOrEmpty(x.ReminderMessageCopy))
                        context.AddFailure($"Episode indicates it has an episode reminder, but there is no reminder text for localization {x.Language}.");
                   }
               }
            });
        }


    }
}
