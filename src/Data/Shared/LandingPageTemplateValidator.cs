using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Requires Id, Name, Template and a nonzero Version, and rejects a Source of ImportFromURL; only
/// when Type is Component must ComponentType be non-default, and other types skip that rule.
/// </summary>
public class LandingPageTemplateValidator : AbstractValidator<LandingPageTemplate>
{
    public LandingPageTemplateValidator()
    {
        RuleFor(x => x.Id).NotEmpty();
        RuleFor(x => x.Name).NotEmpty();
        RuleFor(x => x.Source).NotEqual(TemplateSource.ImportFromURL);
        RuleFor(x => x.Template).NotEmpty();
        RuleFor(x => x.Version).NotEqual(0);
        When(p => p.Type.Equals(TemplateType.Component), ComponentTypeRules);

        void ComponentTypeRules()
        {
            RuleFor(p => p.ComponentType).NotEmpty().WithMessage("You must set a Component Type for your template if it is a component.");
        }
    }
}
