/*
 * Holds a campaign variable whose value is a list of file identifiers, set and read as an untyped
 * object through SetValue and GetValue. Besides setting DataType, the constructor marks the
 * variable output-only. FieldFileListValidator checks the shared identity, version, source and
 * DataType fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldFileListValidator))]
    public class FieldFileList : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        /// <summary>
        /// Starts as null on a new instance, so GetValue returns null until SetValue or this setter
        /// assigns a list.
        /// </summary>
        [DataMember]
        public List<Guid> Files { get; set; }

        [DataMember]
        public bool IsInPushPortal
        {
            get;
            set;
        }

        [DataMember]
        public byte PushPortalOrder
        {
            get;
            set;
        }

        [DataMember]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal
        {
            get;
            set;
        }

        public FieldFileList()
        {
            DataType = VariableFieldDataTypes.typeFileList;
            // Like the DataType assignment, this is skipped for instances produced by
            // DataContractSerializer, which does not run constructors.
            OutputOnly = true;
        }

        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // Accepts a List<Guid> or a subclass of it. A Guid array, any other IEnumerable<Guid>,
            // or null throws InvalidDataException.
            if (value is List<Guid>)
            {
                // Stores the caller's list reference rather than a copy, so later changes the
                // caller makes to that list show up through Files and GetValue.
                Files = (List<Guid>)value;
            }
            else
                throw new InvalidDataException();
        }

        public object GetValue()
        {
            return Files;
        }

        public object ConvertValueFromString(string value)
        {
            throw new NotImplementedException();
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            throw new NotImplementedException();
        }
    }

    public class FieldFileListValidator : AbstractValidator<FieldFileList>
    {
        public FieldFileListValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);
            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
            RuleFor(x=>x.DataType).Equal(VariableFieldDataTypes.typeFileList);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }
    }
}
