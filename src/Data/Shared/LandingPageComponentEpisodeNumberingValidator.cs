/*
 * Validates an episode-numbering component: the type tag must match and both counters must be
 * positive.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// LandingPageComponentEpisodeNumberingValidator
/// </summary>
public class LandingPageComponentEpisodeNumberingValidator : AbstractValidator<LandingPageComponentEpisodeNumbering>
{
    public LandingPageComponentEpisodeNumberingValidator()
    {
        RuleFor(x => x.LandingPageComponentType)
           .Equal(LandingPageComponentType.LandingPage_Component_EpisodeNumbering)
           .WithMessage("LandingPageComponentType not set properly.");
        // Each counter is checked on its own: 0 fails, 1 passes, and no rule relates CurrentItem
        // to TotalItems.
        RuleFor(x => x.CurrentItem).GreaterThan(0);
        RuleFor(x => x.TotalItems).GreaterThan(0);
    }
}
