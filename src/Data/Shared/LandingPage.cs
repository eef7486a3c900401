/*
 * Defines the serializable landing page record and its colour-customization record, each paired
 * with a FluentValidation validator. A page holds an ordered list of polymorphic components.
 * LandingPageValidator checks the page's own fields, then hands each component to
 * LandingPageComponentInterfaceValidator, which routes it to the validator for its runtime type.
 * Both data classes implement IExtensibleDataObject so unknown serialized members survive a round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[Validator(typeof(LandingPageValidator))]
	public class LandingPage : TablePrerequisite, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		/// <summary>
		/// Holds members that DataContractSerializer reads but does not recognize, so
		/// re-serializing writes them back instead of dropping them.
		/// </summary>
		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public LandingPageSource LandingPageSource { get; set; }

		[DataMember]
		public Guid RazorTemplateId { get; set; }

		[DataMember]
		public List<ILandingPageComponent> Components { get; set; }

		[DataMember]
		public List<ICampaignVariable> RequiredVariables { get; set; }

		/// <summary>
		/// Sets defaults for pages created in code. DataContractSerializer does not run
		/// constructors when deserializing, so lists absent from the data stay null there.
		/// </summary>
		public LandingPage() {
			Version = 1;
			Components = new List<ILandingPageComponent>();
			RequiredVariables = new List<ICampaignVariable>();
		}

		[DataMember]
		public string Title { get; set; }
	}

	public class LandingPageValidator : AbstractValidator<LandingPage>
	{
		
		public LandingPageValidator()
		{
			RuleFor(x => x.Version)
				.GreaterThan(0);
			RuleFor(x => x.Title).NotEmpty().WithMessage("Landing page must have a title");
			RuleFor(x => x.Id).NotEmpty().WithMessage("Landing page Id is empty.");
			// A null list and a short list both fail: a page with 2 components is rejected, and
			// one with 3 or more passes.
			RuleFor(x => x.Components).Must(x => x != null && x.Count >= 3).WithMessage("All landing pages should have at least 3 components.");
			// Each component is first checked against its interface rules, then by the rules for
			// its concrete type.
			RuleForEach(x => x.Components).SetValidator(new LandingPageComponentInterfaceValidator());
		}

	}

	public class LandingPageComponentView
	{
		public ILandingPageComponent Component { get; set; }

		public LandingPageView LandingPageView { get; set; }
	}

	[DataContract]
	public class LandingPageCustomization: IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public string HeaderColor { get; set; }

		[DataMember]
		public string HeaderImage { get; set; }

		[DataMember]
		public string VideoBackgroundColor { get; set; }

		[DataMember]
		public string ButtonColor { get; set; }

		[DataMember]
		public string ButtonHoverColor { get; set; }

		[DataMember]
		public string ButtonTextColor { get; set; }

		[DataMember]
		public string ButtonTextHoverColor { get; set; }

		[DataMember]
		public string FooterColor { get; set; }

		[DataMember]
		public string FooterLinkColor { get; set; }

		[DataMember]
		public string FooterCopyrightInfo { get; set; }
	}

	public class LandingPageCustomizationValidator : AbstractValidator<LandingPageCustomization>
	{
		
		public LandingPageCustomizationValidator()
		{
			RuleFor(x => x.HeaderColor).NotEmpty().WithMessage("Header Color cannot be empty");
			RuleFor(x => x.ButtonColor).NotEmpty().WithMessage("Button Color cannot be empty");
			RuleFor(x => x.ButtonTextColor).NotEmpty().WithMessage("Button Text Color cannot be empty");
			RuleFor(x => x.VideoBackgroundColor).NotEmpty().WithMessage("Video Background Color cannot be empty");
			RuleFor(x => x.FooterColor).NotEmpty().WithMessage("Footer Color cannot be empty");
			RuleFor(x => x.FooterLinkColor).NotEmpty().WithMessage("Footer Link Color cannot be empty");
		}
	}
}
