/*
 * Defines the page footer component, which carries alignment, a set of links and a privacy
 * statement, plus its validator. The constructor stamps the footer type tag, and the validator
 * rejects any footer whose tag no longer matches it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{

	[DataContract]
	[Validator(typeof(LandingPageComponentFooterValidator))]
	public class LandingPageComponentFooter : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType  AlignType { get;set;}

		[DataMember]
		public bool ShowLinks { get; set; }

		[DataMember]
		public List<Link> Links { get; set; }

		[DataMember]
		public string PrivacyPolicyStatement { get; set; }

		public LandingPageComponentFooter()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Footer;
		}
	}

	public class LandingPageComponentFooterValidator : AbstractValidator<LandingPageComponentFooter>
	{
		public LandingPageComponentFooterValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_Footer).WithMessage("LandingPageComponentType not set properly.");
			// The list may be empty but must exist, even when ShowLinks is false. Nothing here
			// initializes it, so a new footer fails this rule until a list is assigned.
			RuleFor(x => x.Links).NotNull().WithMessage("Links must not be null.");
		}
	}
}
