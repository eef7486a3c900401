/*
 * Defines an employee list entry holding a name and phone number, an archive subtype that adds a
 * deletion flag, and a FluentValidation validator that ValidatorAttribute ties to the record type.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [ValidatorAttribute(typeof(EvvovelEmployeeListRecordValidator))]
    [DataContract, EvvovelEFDataType]
    public class EvvovelEmployeeListRecord : TablePrerequisite
    {
        [DataMember]
        public string EmployeeName { get; set; }
        [DataMember]
        public string PhoneNumber { get; set; }        
    }

    [DataContract]
    public class EvvovelEmployeeListArchive : EvvovelEmployeeListRecord, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }


    public class EvvovelEmployeeListRecordValidator : AbstractValidator<EvvovelEmployeeListRecord>
    {
        public EvvovelEmployeeListRecordValidator()
        {
            // Each rule runs on its own, so an entry can report more than one failure at once.
            RuleFor(x => x.EmployeeName).NotEmpty();
            RuleFor(x => x.PhoneNumber).NotEmpty();
            // The length caps are 100 characters for names and 20 for phone numbers, so a
            // 21-character number fails here whatever IsPhoneNumber decides.
            RuleFor(x => x.EmployeeName).MaximumLength(100);
            RuleFor(x => x.PhoneNumber).MaximumLength(20);
            RuleFor(x=>x.PhoneNumber).IsPhoneNumber();
        }
    }
}
