/*
 * Defines the video component, the closed-caption file entries it lists, and two validators.
 * LandingPageComponentVideoValidator requires the video tag plus non-empty sizes, thumbnail URL,
 * media library id and title. LandingPageComponentInterfaceValidator is what the page validator
 * uses for every component: it rejects the Unknown tag, then dispatches to the validator that
 * matches the component's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	
	[DataContract]
	public class ClosedCaptionFile: IExtensibleDataObject 
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		[DataMember]
		public LocalizationLanguageCode localizationLanguageCode { get; set; }

		[DataMember]
		public string Url { get; set; }

		#endregion

		public ClosedCaptionFile()
		{
		}
	}

	[DataContract]
	[Validator(typeof(LandingPageComponentVideoValidator))]
	public class LandingPageComponentVideo : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType AlignType { get; set; }

		[DataMember]
		public Guid VideoId { get; set; }

		[DataMember]
		public List<VideoLibrarySize> VideoSizes { get; set; }

		[DataMember]
		public string VideoThumbnailURL { get; set; }

		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public string MediaLibraryId { get; set; }

		[DataMember]
		public LocalizationLanguageCode LocalizationLanguageCode { get; set; }

		[DataMember]
		public List<ClosedCaptionFile> ClosedCaptionFiles { get; set; }

		[DataMember]
		public TimeSpan VideoDuration { get; set; }

		public LandingPageComponentVideo()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Video;
			// Only the caption list gets a default. VideoSizes stays null, which fails validation
			// until a list with at least one size is assigned.
			ClosedCaptionFiles = new List<ClosedCaptionFile>();
		}
	}

	public class LandingPageComponentVideoValidator : AbstractValidator<LandingPageComponentVideo>
	{
		public LandingPageComponentVideoValidator()
		{
			// These rules have no custom messages, so failures carry FluentValidation's default
			// text.
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_Video);
			RuleFor(x => x.VideoSizes).NotEmpty();
			RuleFor(x => x.VideoThumbnailURL).NotEmpty();
			RuleFor(x => x.MediaLibraryId).NotEmpty();
			RuleFor(x => x.Title).NotEmpty();
		}
	}

	public class LandingPageComponentInterfaceValidator :AbstractValidator<ILandingPageComponent>
	{
		public LandingPageComponentInterfaceValidator()
		{
			RuleFor(x => x.LandingPageComponentType).NotEqual(LandingPageComponentType.Unknown).WithMessage("LandingPageComponentType is Unknown");
			// Dispatch is by runtime type. A component whose type matches none of the six
			// validators, such as a vCard list, gets only the Unknown check above.
			RuleFor(x => x).SetInheritanceValidator(v =>
			{
				v.Add(new LandingPageComponentHeadingValidator());
				v.Add(new LandingPageComponentFooterValidator());
				v.Add(new LandingPageComponentHeaderValidator());
				v.Add(new LandingPageComponentParagraphValidator());
				v.Add(new LandingPageComponentButtonValidator());
				v.Add(new LandingPageComponentVideoValidator());
			});
		}
	}
	
}
