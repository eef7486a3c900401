using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using FluentValidation;
using JetBrains.Annotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Object held in evvovel that contains information pertinent to a user and it's current business entity
    /// </summary>
    [Validator(typeof(AllUserInfoValidator))]
    [DataContract]
    [EvvovelEFDataType]
	[UsedImplicitly]
    public class AllUserInfo : TablePrerequisite
    {
        /// <summary>
        /// An SFUser contains all the information for a user related to security and roles
        /// </summary>
        [DataMember]
        public SFUser  CurrentUser { get; set; }
        
        /// <summary>
        /// Serializable DateTimeOffset containing information about the user's last login.
        /// </summary>
        [DataMember]
        public DateTimeOffset LastLogin { get; set; }
        
        /// <summary>
        ///  A business entity dashboard view represents the information about a business entity that the user belongs to.
        /// </summary>
        [DataMember]
        public BusinessEntityDashboardView CurrentUserBusinessEntity { get; set; }
        
        /// <summary>
        /// A business entity dashboard view represents the information about a business entity that the user belongs to.
        /// </summary>
        [DataMember]
        public BusinessEntityDashboardView CurrentUserParentBusinessEntity { get; set; }
        
        /// <summary>
        /// A list of business entity dashboard views representing the information about all business entities above the current entity.
        /// </summary>
        [DataMember]
        public List<BusinessEntityDashboardView> CurrentUserBusinessEntityHierarchy { get; set; }
    }

    /// <summary>
    /// Validator for the AllUserInfo.
    /// </summary>
    public class AllUserInfoValidator : AbstractValidator<AllUserInfo>
    {
        /// <summary>
        /// Initializes all the rules for the AllUserInfoValidator.
        /// </summary>
        public AllUserInfoValidator()
        {
            // NotEmpty on a reference type fails only on null here, so a missing user fails before
            // the nested validator runs.
            RuleFor(x => x.CurrentUser).NotEmpty();
            // Applies all SFUser rules to the nested user, so AllUserInfo fails whenever its user
            // would fail on its own.
            RuleFor(x => x.CurrentUser).SetValidator(new SFUserValidator());
            // Only the current business entity is required; the parent entity and hierarchy list
            // may be null.
            RuleFor(x => x.CurrentUserBusinessEntity).NotEmpty();
        }
    }
}
