/*
 * Defines the heading component with text, a heading type and alignment. Its constructor sets the
 * heading type tag, and the validator checks only that tag, so empty or null Text passes. Inside a
 * landing page, the same object is also checked by the interface validator, which picks this
 * validator by runtime type.
 */
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[Validator(typeof(LandingPageComponentHeadingValidator))]
	public class LandingPageComponentHeading : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentHeadingType HeadingType { get; set; }

		[DataMember]
		public ComponentAlignType AlignType { get;set;}

		[DataMember]
		public string Text { get; set; }

		public LandingPageComponentHeading()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Heading;
		}
	}

	public class LandingPageComponentHeadingValidator : AbstractValidator<LandingPageComponentHeading>
	{
		public LandingPageComponentHeadingValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_Heading).WithMessage("LandingPageComponentType not set properly.");
		}
	}
}
