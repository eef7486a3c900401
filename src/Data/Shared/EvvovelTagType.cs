using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FluentValidation;
using JetBrains.Annotations;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Validated by EvvovelTagTypeValidator; the constructor assigns a fresh Id, so a deserialized
    /// or loaded instance keeps its own Id only if that is set after construction.
    /// </summary>
    [Validator(typeof(EvvovelTagTypeValidator))]
    [EvvovelEFDataType]
    [DataContract]
    public class EvvovelTagType : TablePrerequisite, INamed, IDescribed
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string HexColor { get; set; }

        /// <summary>
        /// Driven through EF
        /// </summary>
        [UsedImplicitly]
        private string _storedAvailableToRoles { get; set; }

        /// <summary>
        /// Once the backing field is set, by setting the available to roles, changes are saved to that
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedAvailableToRoles))]
        [EvvovelIdReference(typeof(RoleManagementRecord))]
        public List<Guid> AvailableToRoles { get; set; }

        /// <summary>
        /// Driven through EF
        /// </summary>
        [UsedImplicitly]
        private string _storedAvailableToTypes { get; set; }

        /// <summary>
        /// Once the backing field is set, by setting the available to types, changes are saved to that
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedAvailableToTypes))]
        public List<string> AvailableToTypes { get; set; }

        /// <summary>
        /// When false, the validator requires TagValueOptions to hold at least one entry; when
        /// true, the list may be empty but still not null.
        /// </summary>
        [DataMember]
        public bool IsFreeForm { get; set; }

        /// <summary>
        /// Driven through EF
        /// </summary>
        [UsedImplicitly]
        private string _storedTagValueOptions { get; set; }

        /// <summary>
        /// Once the backing field is set, by setting the tag value options, changes are saved to that
        /// </summary>
        [EFBackingMember(nameof(_storedTagValueOptions))]
        [DataMember]
        public List<string> TagValueOptions { get; set; }

        public EvvovelTagType()
        {
            // Every new tag type gets a unique Id up front, so callers never need to assign one
            // before saving.
            Id = Guid.NewGuid();
        }
    }
}
