/*
 * Defines the header component, which refers to its image by a Guid, and a validator that only
 * checks that the component still carries the header type tag set in the constructor.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{

	[DataContract]
	[Validator(typeof(LandingPageComponentHeaderValidator))]
	public class LandingPageComponentHeader : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType AlignType { get; set; }

		[DataMember]
		public Guid Image { get; set; }

		/// <summary>
		/// This is not a DataMember, so DataContractSerializer leaves it out, and a deserialized
		/// header has it null until code sets it.
		/// </summary>
		[NotDataMember]
		public string? ImageUrl { get; set; }

		public LandingPageComponentHeader()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Header;
		}
	}

	public class LandingPageComponentHeaderValidator : AbstractValidator<LandingPageComponentHeader>
	{
		public LandingPageComponentHeaderValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_Header).WithMessage("LandingPageComponentType not set properly.");
		}
	}
}
