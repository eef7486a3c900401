/*
 * Checks a binge-navigation component's type tag and that both button texts are non-empty; the two
 * URLs are not checked.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// LandingPageComponentEpisodeBingeNavigationValidator
/// </summary>
public class LandingPageComponentEpisodeBingeNavigationValidator : AbstractValidator<LandingPageComponentEpisodeBingeNavigation>
{
    public LandingPageComponentEpisodeBingeNavigationValidator()
    {
        RuleFor(x => x.LandingPageComponentType)
           .Equal(LandingPageComponentType.LandingPage_Component_EpisodeBingeNavigation)
           .WithMessage("LandingPageComponentType not set properly.");
        // The constructor defaults these texts to "Next" and "Back", so they fail only when
        // cleared, nulled or set to whitespace.
        RuleFor(x => x.NextEpisodeButtonText).NotEmpty();
        RuleFor(x => x.PreviousEpisodeButtonText).NotEmpty();
    }
}
