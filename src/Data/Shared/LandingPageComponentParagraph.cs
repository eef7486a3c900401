/*
 * Defines the paragraph component with aligned text, and a validator that checks only that the
 * type tag set by the constructor is the paragraph tag; Text may be empty.
 */
using System.Runtime.Serialization;
using FluentValidation;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[Validator(typeof(LandingPageComponentParagraphValidator))]
	public class LandingPageComponentParagraph : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType AlignType { get;set;}

		/// <summary>
		/// The Column attribute maps this property to a database column named Text for mappers that
		/// read these annotations. It has no effect on data contract serialization.
		/// </summary>
		[DataMember]
		[Column("Text")]
		public string Text { get; set; }


		public LandingPageComponentParagraph()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Paragraph;
		}
	}

	public class LandingPageComponentParagraphValidator : AbstractValidator<LandingPageComponentParagraph>
	{
		public LandingPageComponentParagraphValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_Paragraph).WithMessage("LandingPageComponentType not set properly.");
		}
	}
}
