/*
 * Validates a Journey. It needs a nonzero Version, a title, group, id, at least one episode and a
 * set cadence type. A cadence journey needs a positive span, a milestone shown in the portal needs
 * a display name, and no variable may be null.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    public class JourneyValidator : AbstractValidator<Journey>
    {
        public JourneyValidator()
        {
            RuleFor(x => x.Version).NotEqual(0);
            RuleFor(x => x.Title).NotEmpty();
            RuleFor(x => x.JourneyGroupId).NotEmpty();
            RuleFor(x => x.Id).NotEmpty();
            RuleFor(x => x.Episodes).NotEmpty();
            // NotEmpty on an enum fails for its default value.
            RuleFor(x => x.CadenceType).NotEmpty();
            RuleFor(x => x.EpisodeCadenceTimeSpan).Custom((val, context) =>
            {
                // Only Cadence journeys are checked; a zero or negative span adds a failure naming
                // the journey title.
                if(context.InstanceToValidate.CadenceType == CadenceType.Cadence && val <= TimeSpan.Zero)
                {
                    context.AddFailure($"Cadence on journey {context.InstanceToValidate.Title} must be more than 0.");
                }
            });
            RuleFor(x => x.MilestoneDisplayName).NotEmpty().When(c => c.ShowMilestoneInPushPortal);
            RuleForEach(x => x.Variables).NotNull();
        }
    }
}
