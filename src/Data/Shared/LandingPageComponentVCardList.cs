/*
 * Defines the vCard list component and the list item it holds, each with a validator. The
 * component's validator checks its type tag, then runs VCardListItemValidator over every item,
 * which requires a vCard and an image URL. The items and the image URL are not data members, so
 * they do not travel with the serialized component.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[Validator(typeof(LandingPageComponentVCardListValidator))]
	public class LandingPageComponentVCardList : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;

		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public ComponentAlignType AlignType { get; set; }

		/// <summary>
		/// The constructor does not initialize this list and it is not deserialized, so it is null
		/// until code assigns it.
		/// </summary>
		[NotDataMember]
		public List<VCardListItem> VCardListItems { get; set; }

		[NotDataMember]
		public string ImageURL { get; set; }

		[DataMember]
		public bool VCardsDownloadable { get; set; }

		public LandingPageComponentVCardList()
		{
			LandingPageComponentType = LandingPageComponentType.LandingPage_Component_VCard;
		}
	}

	[DataContract]
	[Validator(typeof(VCardListItemValidator))]
	public class VCardListItem : TablePrerequisite, IExtensibleDataObject
	{
		#region IExtensibleDataObject Members

		private ExtensionDataObject theData;
		public virtual ExtensionDataObject ExtensionData { get { return theData; } set { theData = value; } }

		#endregion

		[DataMember]
		public VCard VCard { get; set; }

		[DataMember]
		public string ImageURL { get; set; }
	}

	public class LandingPageComponentVCardListValidator : AbstractValidator<LandingPageComponentVCardList>
	{
		public LandingPageComponentVCardListValidator()
		{
			RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_VCard).WithMessage("LandingPageComponentType not set properly.");
			RuleForEach(x => x.VCardListItems).SetValidator(new VCardListItemValidator());
		}
	}

	public class VCardListItemValidator : AbstractValidator<VCardListItem>
	{
		public VCardListItemValidator()
		{
			// For a reference-type property, NotEmpty fails on null. The URL fails when it is
			// null, empty or whitespace.
			RuleFor(x => x.VCard).NotEmpty();
			RuleFor(x => x.ImageURL).NotEmpty();
		}
	}
}
