/*
 * Validates a ChildJourney with FluentValidation. Identifiers, keyword, landing page domain and
 * languages must be present, and Version must be nonzero. Each campaign variable must be non-null,
 * and each custom video goes through VideoOverrideValidator. The keyword may have at most 40
 * characters. The default language and every localization entry must appear in AvailableLanguages.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    public class ChildJourneyValidator : AbstractValidator<ChildJourney>
    {
        public ChildJourneyValidator()
        {
            RuleFor(x => x.Id).NotEmpty();
            RuleFor(x => x.BusinessEntityId).NotEmpty();
            RuleFor(x => x.JourneyId).NotEmpty();
            RuleFor(x => x.JourneyGroupId).NotEmpty();
            RuleFor(x => x.Keyword).NotEmpty();
            RuleFor(x => x.MessagingNumberId).NotEmpty();
            RuleFor(x => x.CampaignVariables).NotNull();
            // NotEqual(0) rejects only zero, so a negative version passes this rule.
            RuleFor(x => x.Version).NotEqual(0);
            RuleFor(x => x.LandingPageDomain).NotEmpty();
            RuleFor(x => x.AvailableLanguages).NotEmpty();
            RuleForEach(x => x.CampaignVariables).NotNull();
            RuleForEach(x => x.CustomVideos).SetValidator(new VideoOverrideValidator());
            RuleFor(x => x.Keyword).MaximumLength(40);
            // The rule hangs off LocalizationData but reads the whole instance; the When guard
            // skips it when AvailableLanguages is null, because LINQ Any throws on a null source.
            RuleFor(x => x.LocalizationData).Custom((val, context) => {
                if (context.InstanceToValidate.AvailableLanguages.Any(m => m == context.InstanceToValidate.DefaultLanguage) == false)
                {
                    context.AddFailure($"Default language is {context.InstanceToValidate.DefaultLanguage}" +
                        $" but the list of available languages does not include this");
                }
            }).When(x => x.AvailableLanguages != null);
            RuleFor(x => x.LocalizationData).Custom((val, context) =>
            {
                // A null LocalizationData is treated as empty and adds no failure; each entry
                // whose language is missing adds its own failure, so two such entries give two
                // messages.
                foreach (var localizationData in context.InstanceToValidate.LocalizationData ?? new List<JourneyLocalization>())
                {
                    if (context.InstanceToValidate.AvailableLanguages.Any(m => m == localizationData.Language) == false)
                    {
                        context.AddFailure($"Localization {localizationData.Language} is defined in the localization data but" +
                            " the child journey does not have it as an available language");
                    }
                }
            }).When(x => x.AvailableLanguages != null);
        }
    }
}
