/*
 * Rules an EvvovelTagType must pass; EvvovelTagType names this class in its Validator attribute.
 */
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[UsedImplicitly]
	public class EvvovelTagTypeValidator : AbstractValidator<EvvovelTagType>
	{
		public EvvovelTagTypeValidator()
		{

			RuleFor(x => x.Name).NotEmpty();
            RuleFor(x => x.Description).NotEmpty();
			RuleFor(x => x.HexColor).IsHexColor();

			RuleFor(x => x.AvailableToRoles).NotEmpty()
				.WithMessage("At least one role must be defined with access to this tag type");
			// An empty list passes here; only null fails.
			RuleFor(x => x.AvailableToTypes).NotNull()
				.WithMessage("AvailableToTypes may be empty, but it may not be null");

			RuleFor(x => x.TagValueOptions).NotNull();
			// With IsFreeForm true, an empty list passes as long as it is not null.
			RuleFor(x => x.TagValueOptions).NotEmpty().When(x => !x.IsFreeForm);
		}
	}
}
