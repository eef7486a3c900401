using FluentValidation;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Journey Episode Group (EF)
    /// </summary>
    [DataContract]
    [Validator(typeof(JourneyEpisodeGroupEFValidator))]
    [EvvovelEFDataType]
    public class JourneyEpisodeGroupEF : JourneyBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public JourneyEpisodeGroupEF()
        {
            // The list starts empty, so a fresh group fails the at-least-one-language rules until
            // a language is added.
            LocalizationLanguages = new List<LocalizationLanguageCode>();
            // Every instance gets a new random Id and CreatedBy; a deserializer or loader is
            // expected to overwrite both.
            Id = Guid.NewGuid();
            Description = "Description";
            CreatedBy = Guid.NewGuid();
            Version = 1;
        }

        /// <summary>
        /// Backing member that EFBackingMember points to, used to store the language list as a
        /// string.
        /// </summary>
        private string _storedLocalizationLanguages { get; set; }

        /// <summary>
        /// List of supported languages for this form to display
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedLocalizationLanguages))]
        [Required]
        [MinLength(1, ErrorMessage = "At least one language is required.")]

        public List<LocalizationLanguageCode> LocalizationLanguages { get; set; }

        #region IsPublished

        /// <summary>
        /// Flag that tracks whether a JourneyEpisodeGroup has been published
        /// </summary>
        [DataMember]
        public bool IsPublished { get; set; }

        #endregion // IsPublished

        #region LockedBy

        /// <summary>
        /// holds the id of the user currently editing an episode group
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
    /// <see cref="JourneyEpisodeGroupEF"/> validator
    /// </summary>
    public class JourneyEpisodeGroupEFValidator : AbstractValidator<JourneyEpisodeGroupEF>
    {
        public JourneyEpisodeGroupEFValidator()
        {
            RuleFor(x => x.Version)
                .GreaterThan(0);

            // Must skips a null list, which would throw in Any(); the null check reports it.
            RuleFor(x => x.LocalizationLanguages)
                .NotNull();

            RuleFor(x => x.LocalizationLanguages)
                .Must(x => x.Any())
                .When(x => x.LocalizationLanguages != null);
        }
    }
}
