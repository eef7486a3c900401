/*
 * Validates a call-to-action component by its type tag only; Title and SubTitle are not checked,
 * so empty text passes.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component CallToActionStatement Validator
/// </summary>
public class LandingPageComponentCallToActionStatementValidator : AbstractValidator<LandingPageComponentCallToActionStatement>
{
    public LandingPageComponentCallToActionStatementValidator()
    {
        // Fails with the fixed message when the tag was changed after construction.
        RuleFor(x => x.LandingPageComponentType)
            .Equal(LandingPageComponentType.LandingPage_Component_CallToActionStatement)
            .WithMessage("LandingPageComponentType not set properly.");
    }

}
