/*
 * Defines a named, described list whose ValueInfo and Values are complex objects. Each is paired
 * with a private string member that its EFBackingMember attribute names. The file also has an
 * archive subtype, and a validator requiring an Id, a bounded name and description, and non-null
 * value collections.
 */
using FluentValidation;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [ValidatorAttribute(typeof(ListRecordValidator))]
    [DataContract, EvvovelEFDataType]
    public class ListRecord : TablePrerequisite, INamed, IDescribed
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// EFBackingMember refers to this private member through nameof, so renaming it without
        /// updating the attribute fails at compile time.
        /// </summary>
        private string _storedValueInfo { get; set; }
        [EFBackingMember(nameof(_storedValueInfo))]
        [DataMember]
        public DynamicStringInputInfo ValueInfo { get; set; }
        private string _storedValues { get; set; }
        [EFBackingMember(nameof(_storedValues))]
        [DataMember]
        public List<ListRecordItem> Values { get; set; }
    }

    [DataContract]
    public class ListRecordArchive : ListRecord, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    public class ListRecordValidator : AbstractValidator<ListRecord>
    {
        public ListRecordValidator()
        {
            RuleFor(x => x.Id).NotEmpty();
            // The name is capped at 75 characters and the description at 256, and both must be
            // non-empty.
            RuleFor(x => x.Name).NotEmpty().MaximumLength(75);
            RuleFor(x => x.Description).NotEmpty().MaximumLength(256);
            // Values must be non-null but may be empty, and individual items are not validated
            // here.
            RuleFor(x => x.Values).NotNull();
            RuleFor(x => x.ValueInfo).NotNull();

        }
    }
}
