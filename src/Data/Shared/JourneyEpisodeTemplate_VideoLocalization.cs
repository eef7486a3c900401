/*
 * Defines the per-language content of a video episode template, covering message copy, headings
 * and text around the video, buttons and call-to-action text, together with its validator. The
 * validator requires a version, a language and text message copy, caps the length of each text
 * field, and checks every button for text and URL.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using Evvovel.Core.Data.Shared;
using Core.Data.Shared.Journey.JourneyBuilder.EpisodeTemplates.Enums;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(JourneyEpisodeTemplate_SingleVideo_LocalizationValidator))]
    public class JourneyEpisodeTemplate_Video_Localization : TablePrerequisite, IExtensibleDataObject, IVideoEpisodeTemplateLocalization
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember]
        public LocalizationLanguageCode Language { get; set; }
        [DataMember]
        public string TextMessageCopy { get; set; }
        [DataMember]
        public string ReminderMessageCopy { get; set; }
        [DataMember]
        public string HeadingAboveVideo { get; set; }
        [DataMember]
        public string TextAboveVideo { get; set; }
        [DataMember]
        public string HeadingBelowVideo { get; set; }
        [DataMember]
        public string TextBelowVideo { get; set; }

        private string _storedButtonList { get; set; }

        [EFBackingMember(nameof(_storedButtonList))]
        [DataMember]
        public List<Link> ButtonList { get; set; }

        [DataMember]
        public string CallToActionTitle { get; set; }

        [DataMember]
        public string CallToActionSubtitle { get; set; }

        /// <summary>
        /// Starts with an empty button list, so the button rule below sees no buttons and reports
        /// nothing.
        /// </summary>
        public JourneyEpisodeTemplate_Video_Localization()
        {
            ButtonList = new List<Link>();
        }

    }

    public class JourneyEpisodeTemplate_SingleVideo_LocalizationValidator : AbstractValidator<JourneyEpisodeTemplate_Video_Localization>
    {
        public JourneyEpisodeTemplate_SingleVideo_LocalizationValidator()
        {
            RuleFor(x => x.Version).NotEqual(0);
            // For an enum, NotEmpty fails when Language holds the enum's default value.
            RuleFor(x => x.Language).NotEmpty();
            RuleFor(x => x.TextMessageCopy).NotEmpty();
            // MaximumLength counts characters and passes null, so only TextMessageCopy, through
            // NotEmpty above, is required; the other length-limited fields may be left null.
            RuleFor(x => x.TextMessageCopy).MaximumLength(900);
            RuleFor(x => x.ReminderMessageCopy).MaximumLength(900);
            RuleFor(x => x.HeadingAboveVideo).MaximumLength(50);
            RuleFor(x => x.HeadingBelowVideo).MaximumLength(50);
            RuleFor(x => x.TextAboveVideo).MaximumLength(400);
            RuleFor(x => x.TextBelowVideo).MaximumLength(400);
            RuleFor(x => x.CallToActionSubtitle).MaximumLength(200);
            RuleFor(x => x.CallToActionTitle).MaximumLength(50);

            // Flags are collected across the whole list, so at most one failure per kind is
            // reported. Three buttons with two lacking text and one lacking a URL give exactly two
            // failures; an empty list gives none.
            RuleFor(x => x.ButtonList).Custom((val, context) =>
            {
                List<Link> list = context.InstanceToValidate.ButtonList;
                bool missedText = false;
                bool missedURL = false;
                foreach (Link x in list)
                {
                    if (string.IsNullOrEmpty(x.LinkText))
                        missedText = true;
                    if (string.IsNullOrEmpty(x.URL))
                        missedURL = true;
                }

                if (missedText)
                    context.AddFailure("At least one button is missing the text for the button.");
                if (missedURL)
                    context.AddFailure("At least one button is missing the URL for the button");
            });
        }
    }
}
