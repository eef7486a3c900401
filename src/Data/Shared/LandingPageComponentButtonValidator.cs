/*
 * Checks only that a button component carries the Button type tag, which its constructor sets; any
 * other value fails with a fixed message.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component Button Validator
/// </summary>
public class LandingPageComponentButtonValidator : AbstractValidator<LandingPageComponentButton>
{
    public LandingPageComponentButtonValidator()
    {
        RuleFor(x => x.LandingPageComponentType)
            .Equal(LandingPageComponentType.LandingPage_Component_Button)
            .WithMessage("LandingPageComponentType not set properly.");
    }

}
