using FluentValidation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Journey Group (EF)
    /// </summary>
    [DataContract]
    [Validator(typeof(JourneyGroupEFValidator))]
    [EvvovelEFDataType]
    public class JourneyGroupEF : JourneyBase
    {
        /// <summary>
        /// Backing member that EFBackingMember points to, used to store FormDefinition as a string.
        /// </summary>
        private string _storedFormDefinition { get; set; }

        /// <summary>
        /// Form definition object
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedFormDefinition))]
        public JourneyGroupFormDefinition FormDefinition { get; set; }

        #region IsPublished

        /// <summary>
        /// Flag that tracks whether a JourneyGroup has been published
        /// </summary>
        [DataMember]
        public bool IsPublished { get; set; }

        #endregion // IsPublished

        #region LockedBy

        /// <summary>
        /// holds the id of the user currently editing a journey group
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(SFUser), true)]
        public Guid LockedBy
        {
            get; set;
        }

        #endregion // LockedBy

    }

    /// <summary>
    /// <see cref="JourneyGroupEF"/> validator
    /// </summary>
    public class JourneyGroupEFValidator : AbstractValidator<JourneyGroupEF>
    {
        public JourneyGroupEFValidator()
        {
            // Unlike the episode group rule, this allows negative versions and only rejects zero.
            RuleFor(x => x.Version).NotEqual(0);
        }
    }
}
