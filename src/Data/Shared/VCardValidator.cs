/*
 * Requires a non-empty Id and a non-null Address; the Address's own fields are not validated.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// VCard Validator
/// </summary>
public class VCardValidator : AbstractValidator<VCard>
{
    public VCardValidator()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage("VCard Id is empty.");
        RuleFor(x => x.Address).NotNull().WithMessage("VCard address is null.");
    }
}
