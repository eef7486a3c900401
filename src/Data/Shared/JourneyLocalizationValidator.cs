/*
 * FluentValidation rules for a JourneyLocalization: three text fields must be non-empty, and the
 * two link-preview fields are capped in length.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Journey Localization Validator
/// </summary>
public class JourneyLocalizationValidator : AbstractValidator<JourneyLocalization>
{
    public JourneyLocalizationValidator()
    {
        RuleFor(x => x.RecipientSignUpFormIntroductionText).NotEmpty();
        RuleFor(x => x.RecipientSignUpFormConfirmationText).NotEmpty();
        RuleFor(x => x.PortalTitle).NotEmpty();
        // These are length caps only, so null or empty preview text still passes.
        RuleFor(x => x.LinkPreviewTitle).MaximumLength(90);
        RuleFor(x => x.LinkPreviewDescription).MaximumLength(200);
    }
}
