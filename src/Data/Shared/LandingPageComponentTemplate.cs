/*
 * Defines a bare component that carries only alignment and is tagged Unknown by its constructor,
 * with a validator that requires that Unknown tag.
 */
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{

	[DataContract]
	[Validator(typeof(LandingPageComponentTemplateValidator))]
	public class LandingPageComponentTemplate : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType AlignType { get; set; }

		public LandingPageComponentTemplate()
		{
			// LandingPageComponentInterfaceValidator rejects Unknown. An instance of this class
			// placed in a page's Components therefore fails page validation while passing its own
			// validator.
			LandingPageComponentType = LandingPageComponentType.Unknown;
		}
	}

	public class LandingPageComponentTemplateValidator : AbstractValidator<LandingPageComponentTemplate>
	{
		public LandingPageComponentTemplateValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.Unknown).WithMessage("LandingPageComponentType not set properly.");
		}
	}
}
