/*
 * Defines the FluentValidation rules a BusinessEntity must pass. It covers required fields, length
 * caps and the internal id format, and it requires link text and a URL on every footer link of
 * each localized customization.
 */
using System.Collections.Generic;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
	/// Validator for a business Entity
	/// </summary>
	public class BusinessEntityValidator : AbstractValidator<BusinessEntity>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BusinessEntityValidator()
        {
            // All business entities have this required information
            this.RuleFor(x => x.Title).NotEmpty().WithMessage("Please specify title.");
            this.RuleFor(x => x.Description).NotEmpty().WithMessage("Please specify a description");
            this.RuleFor(x => x.Id).NotEmpty().WithMessage("Business Entity Id is empty.");
            this.RuleFor(x => x.Parent).NotEmpty().WithMessage("Please specify the parent entity");
            // IsBusinessEntityInternalId requires a value from 10000000 to 99999999, so eight
            // digits, with no digit repeated four or more times in a row.
            this.RuleFor(x => x.InternalId).IsBusinessEntityInternalId();

            this.RuleFor(x => x.Title).MaximumLength(50);
            this.RuleFor(x => x.ExternalId).MaximumLength(50);
            this.RuleFor(x => x.Description).MaximumLength(256);
            this.RuleFor(x => x.TimeZoneId).MaximumLength(50);

            // The custom rule reads InheritableData from the instance being validated rather than
            // from val; both name the same property, and a null value or null
            // LocalizedCustomization passes.
            RuleFor(x => x.InheritableData)
                .Custom((val, context) =>
                        {
                            EntityInheritableData data = context.InstanceToValidate?.InheritableData;
                            
                            if (data != null && data.LocalizedCustomization != null)
                            {
                                foreach (EntityLocalizedInheritableData localData in data.LocalizedCustomization)
                                {
                                    // A null localized entry or a null FooterLinks list is
                                    // replaced by an empty list, so nothing is checked for it.
                                    foreach (Link link in localData?.FooterLinks ?? new List<Link>())
                                    {
                                        // One link can add two failures, one for each missing
                                        // field, and both messages name the localization so the
                                        // bad entry can be found.
                                        if (string.IsNullOrEmpty(link.LinkText))
                                        {
                                            context.AddFailure($"Footer link text is not defined for localization {localData.Localization}.");
                                        }

                                        if (string.IsNullOrEmpty(link.URL))
                                        {
                                            context.AddFailure($"Footer link URL is not defined for localization {localData.Localization}.");
                                        }
                                    }
                                }
                            }
                        });
        }
    }
}
