/*
 * Validates a role: Name must be non-empty, while InheritedRoles and Permissions only need to be
 * non-null, so empty collections pass.
 */
using FluentValidation;
using System.ComponentModel.DataAnnotations;
namespace Evvovel.Core.Data.Shared;

public class RoleManagementRecordValidator : AbstractValidator<RoleManagementRecord>
{
    public RoleManagementRecordValidator()
    {
        RuleFor(x => x.Name).NotEmpty().WithMessage("Role name cannot be empty");
        RuleFor(x => x.InheritedRoles).NotNull();
        RuleFor(x => x.Permissions).NotNull();
    }
}
