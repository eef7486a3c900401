/*
 * Defines the serialized shape of campaign variables: an abstract base holds the metadata every
 * variable carries, and two concrete kinds store either an Address or a bool. Each kind exposes
 * its value through the ICampaignVariable get, set and string methods. Each concrete constructor
 * sets DataType to the value its FluentValidation validator requires, so a newly built instance
 * passes that rule. The validators check the shared metadata and the inherited Version and Id.
 * They also require a source object id unless the source type is OutputOnly.
 */
using System;
using System.Runtime.Serialization;
using Evvovel.Core.Globals.Constants;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
	public abstract class CampaignVariableBase : TablePrerequisite
	{
		[DataMember]
		public VariableScopes Scope { get; set; }
		
		[DataMember]
		[EvvovelIdReference(typeof(PredefinedFieldRecord),false)]
		public Guid PredefinedFieldId { get; set; }
		
        [DataMember]
		public VariableSourceType VariableSourceType { get; set; }

		[DataMember]
		public Guid VariableSourceObjectId { get; set; }
		
		[DataMember]
		public string VisibleName { get; set; }
		
		[DataMember]
        public VariableFieldDataTypes DataType {get;set;}

		[DataMember]
		public bool FromList { get; set; }

        [DataMember]
        public bool OutputOnly { get; set; }

		[DataMember]
		public string SerializedPossibleValues { get; set; }

		[DataMember]
		public Guid UseValueList { get; set; }

		[DataMember]
		public string DebugVariableSource { get; set; }

		[DataMember]
		public int Instance { get; set; }

		[DataMember]
		public LocalizationLanguageCode Language { get; set; }

		[DataMember]
		public bool HasMeaningfulId { get; set; }
		
		
		public CampaignVariableBase ()
		{
			// Starts SerializedPossibleValues as an empty string rather than null for every
			// derived variable.
			SerializedPossibleValues = "";
		}
	}
	
	[DataContract]
	[Validator(typeof(FieldAddressValidator))]
	public class FieldAddress : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
	{
		/// <summary>
		/// Holds members found in incoming data that this contract does not declare, so the
		/// DataContractSerializer can write them back out on a round trip.
		/// </summary>
		ExtensionDataObject theData;
		public virtual ExtensionDataObject ExtensionData {
			get { return theData; }
			set { theData = value; }
		}
		
		public FieldAddress()
		{
			DataType = VariableFieldDataTypes.typeAddress;
			OutputOnly = true;
		}
		
		[DataMember]
		public Address Address { get; set; }

	    [DataMember]
		public bool IsInPushPortal { get; set; }

		[DataMember]
		public byte PushPortalOrder { get; set; }

	    [Obsolete("The portal no longer uses shared fields")]
		[DataMember]
		public bool IsSharedInPushPortal { get; set; }

		#region ICampaignVariable Implementation
		/// <summary>
		/// Accepts only an Address instance. Null fails the is test, so null and any other type
		/// throw InvalidDataException and leave Address unchanged.
		/// </summary>
		public void SetValue(object value) {
			if (value is Address) {
				Address = value as Address;
			}
			else{
				throw new System.IO.InvalidDataException();
			}
		}

		public object GetValue() {
			return Address;
		}

		public object ConvertValueFromString(string value) {
			throw new System.NotImplementedException();
		}


		public bool IsEqual(string serializedValue)
		{
			throw new NotImplementedException();
		}

		public string GetValueAsString() {
			// A null Address yields an empty string instead of throwing.
			return Address?.ToString() ?? "";
		}
		#endregion
	}
	
	public class FieldAddressValidator : AbstractValidator<FieldAddress>
	{
		public FieldAddressValidator()
		{
			// NotEmpty on an enum fails when it holds its default value, so Scope must be set
			// explicitly.
			RuleFor(x => x.Scope).NotEmpty();
			RuleFor(x => x.Version).GreaterThan(0);
			RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
			RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeAddress);
			RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
			RuleFor(x => x.PredefinedFieldId).NotEmpty();
			// The source object id may be empty only when the source type is OutputOnly; for any
			// other source type an empty Guid fails.
			RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
			
		    RuleFor(x => x.Address).NotEmpty();
		}
	}
	
	[DataContract]
	[Validator(typeof(FieldBooleanValidator))]
    public class FieldBoolean : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
	{
		ExtensionDataObject theData;
		public virtual ExtensionDataObject ExtensionData {
			get { return theData; }
			set { theData = value; }
		}
		
		public FieldBoolean()
		{
			DataType = VariableFieldDataTypes.typeBoolean;
		}
		
		[DataMember]
		public bool BoolValue { get; set; }

	    [DataMember]
		public bool IsInPushPortal { get; set; }

		[DataMember]
		public byte PushPortalOrder { get; set; }

	    [Obsolete("The portal no longer uses shared fields")]
		[DataMember]
		public bool IsSharedInPushPortal { get; set; }

		#region ICampaignVariable Implementation
		public void SetValue(object value) {
			// Only a boxed bool is accepted. A string such as "true", or null, throws, so text
			// must go through ConvertValueFromString first.
			if (value is bool) {
				BoolValue = (bool)value;
			}
			else{
				throw new System.IO.InvalidDataException();
			}
		}


		public bool IsEqual(string serializedValue)
		{
			throw new NotImplementedException();
		}

		public object GetValue() {
			return BoolValue;
		}

		public object ConvertValueFromString(string value) {
			// bool.Parse ignores case and surrounding whitespace, so " TRUE " gives true; other
			// text throws FormatException and null throws ArgumentNullException.
			return bool.Parse(value);
		}

		public string GetValueAsString() {
			// Produces "True" or "False", which ConvertValueFromString parses back to the same
			// value.
			return BoolValue.ToString();
		}

		#endregion
	}
	
	public class FieldBooleanValidator : AbstractValidator<FieldBoolean>
	{
		/// <summary>
		/// Same checks as the address validator, except that there is no rule on VariableSourceType
		/// or on the value, since a bool always has one.
		/// </summary>
		public FieldBooleanValidator()
		{
			RuleFor(x => x.Scope).NotEmpty();
			RuleFor(x => x.Version).GreaterThan(0);
			RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
			RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeBoolean);
			RuleFor(x => x.PredefinedFieldId).NotEmpty();
			RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly); 

		}
	}
}
