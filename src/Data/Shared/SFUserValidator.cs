/*
 * Rules an SFUser must pass; AllUserInfoValidator applies it to CurrentUser, and it hands
 * EntityPermissions on to UserEntityPermissionsValidator.
 */
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// Validator for SFUser
	/// </summary>
	[UsedImplicitly]
	public class SFUserValidator : AbstractValidator<SFUser>
	{
		/// <summary>
		/// Initializes validator for SFUser
		/// </summary>
		public SFUserValidator()
		{

			RuleFor(x => x.AssignedRoles).NotNull();
			// Fails on an empty list, so a user needs at least one assigned role.
			RuleFor(x => x.AssignedRoles).NotEmpty();
			RuleFor(x => x.BusinessEntityId).NotEmpty();
			RuleFor(x => x.UserMetaData).NotEmpty();
			RuleFor(x => x.FirstName).HasNoLeadingOrTrailingSpaces(false, "First Name");
			RuleFor(x => x.LastName).HasNoLeadingOrTrailingSpaces(false, "Last Name");
            RuleFor(x => x.ConnectionType).NotEmpty();
            // The phone number is required and checked only when the connection type is SMS.
            RuleFor(x => x.PhoneNumber).NotEmpty().IsPhoneNumber().When(c => c.ConnectionType == Auth0ConnectionType.SMS);
            RuleFor(x => x.Email).IsEmailAddress(false);
            
			// The child validator runs only when EntityPermissions is non-null.
			RuleFor(x => x.EntityPermissions).SetValidator(new UserEntityPermissionsValidator());
		}
	}
}
