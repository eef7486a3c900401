using FluentValidation;
using FluentValidation.Validators;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    #region FieldText

    /// <summary>
    /// FieldTextValidator
    /// </summary>
    public class FieldTextValidator : AbstractValidator<FieldText>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldTextValidator()
        {
            // Scope, Version and Id are checked the same way in every field validator in this
            // file, so a change to one rule usually belongs in all four.
            RuleFor(x => x.Scope)
                .NotEmpty();

            RuleFor(x => x.Version)
                .GreaterThan(0);

            RuleFor(x => x.Id)
                .NotEmpty()
                .WithMessage("Field VariableId is empty.");

            // DataType must match the field's own type tag, which catches a payload that was
            // deserialized into the wrong field class.
            RuleFor(x => x.DataType)
                .Equal(VariableFieldDataTypes.typeText);

            RuleFor(x => x.VariableSourceType)
                .NotEqual(VariableSourceType.Unknown);

            RuleFor(x => x.PredefinedFieldId)
                .NotEmpty();

            // A source object is required only when the field reads its value from somewhere;
            // output-only fields may leave it empty.
            RuleFor(x => x.VariableSourceObjectId)
                .NotEmpty()
                .When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }

        #endregion // Constructor
    }

    #endregion // FieldText

    #region FieldVCard

    /// <summary>
    /// Field VCard
    /// </summary>
    [DataContract]
    [Validator(typeof(FieldVCardValidator))]
    public class FieldVCard : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        #region ExtensionData

        /// <summary>
        /// Backing store for IExtensibleDataObject, so that members this contract does not know
        /// survive a round trip through DataContract serialization.
        /// </summary>
        ExtensionDataObject theData;

        /// <summary>
        /// Data of members unknown to this contract
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        #endregion // ExtensionData

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVCard()
        {
            // The constructor sets the type tag that the validator later requires, so a new
            // instance passes the DataType rule without further setup.
            DataType = VariableFieldDataTypes.typeVCard;
            OutputOnly = true;
        }

        #endregion // Constructor

        #region Properties

        #region VCardValue

        /// <summary>
        /// VCard
        /// </summary>
        [DataMember]
        public VCard VCardValue { get; set; }

        #endregion //VCardValue

        #region IsInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public Boolean IsInPushPortal { get; set; }

        #endregion // IsInPushPortal

        #region PushPortalOrder

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public byte PushPortalOrder { get; set; }

        #endregion // PushPortalOrder

        #region IsSharedInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [Obsolete("The portal no longer uses shared fields")]
        [DataMember]
        public Boolean IsSharedInPushPortal { get; set; }

        #endregion // IsSharedInPushPortal

        #endregion // Properties

        #region Set

        #region SetValue

        /// <summary>
        /// Sets the variable value
        /// </summary>
        /// <param name="value">The value to set on this variable</param>
        public void SetValue(Object value)
        {
            // A null value fails the type test and throws, so this method can never clear the
            // card; assign VCardValue directly to do that.
            if (value is VCard)
                this.VCardValue = value as VCard;
            else
                throw new InvalidDataException();
        }

        #endregion // SetValue

        #endregion // Set

        #region Get

        #region GetValue

        /// <summary>
        /// Return the typed value as a native type, agnostic of the field type
        /// </summary>
        /// <returns>The native type</returns>
        public Object GetValue()
        {
            return VCardValue;
        }

        #endregion // GetValue

        #region ConvertValueFromString

        /// <summary>
        /// Converts base string representation of the type into native
        /// </summary>
        /// <param name="value">The base string</param>
        /// <returns>The native value</returns>
        public Object ConvertValueFromString(String value)
        {
            // Callers that go through ICampaignVariable must not use string conversion on this
            // field type, because it always throws.
            throw new NotImplementedException();
        }

        #endregion // ConvertValueFromString

        #region IsEqual

        /// <summary>
        /// Determines whether a serialized string is equal
        /// to this value
        /// </summary>
        /// <param name="serializedValue">Serialized string</param>
        /// <returns>T/F</returns>
        public Boolean IsEqual(String serializedValue)
        {
            throw new NotImplementedException();
        }

        #endregion // IsEqual

        #region GetStringValue

        /// <summary>
        /// Gets a string representation of the value
        /// </summary>
        /// <returns></returns>
        public string GetValueAsString()
        {
            // No card, or a card with no name, gives an empty string.
            return this.VCardValue?.VCardName ?? "";
        }

        #endregion // GetStringValue

        #endregion // Get
    }

    /// <summary>
    /// FieldVCardValidator
    /// </summary>
    public class FieldVCardValidator : AbstractValidator<FieldVCard>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVCardValidator()
        {
            RuleFor(x => x.Scope)
                .NotEmpty();

            RuleFor(x => x.Version)
                .GreaterThan(0);

            RuleFor(x => x.Id)
                .NotEmpty()
                .WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType)
                .Equal(VariableFieldDataTypes.typeVCard);

            RuleFor(x => x.VariableSourceType)
                .NotEqual(VariableSourceType.Unknown);

            RuleFor(x => x.PredefinedFieldId)
                .NotEmpty();

            RuleFor(x => x.VariableSourceObjectId)
                .NotEmpty()
                .When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

            // NotEmpty on a reference type fails only on null.
            RuleFor(x => x.VCardValue)
                .NotEmpty();

            // Checked only when there is a card, so a null card fails above instead of throwing.
            RuleFor(x => x.VCardValue.PhoneNumber)
                .NotEmpty()
                .When(x => x.VCardValue != null);
        }

        #endregion // Constructor
    }

    #endregion // FieldVCard

    #region FieldVCardList

    /// <summary>
    /// Field VCard List
    /// </summary>
    [DataContract]
    [Validator(typeof(FieldVCardListValidator))]
    public class FieldVCardList : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        #region ExtensionData

        ExtensionDataObject theData;

        /// <summary>
        /// Data of members unknown to this contract
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        #endregion // ExtensionData

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVCardList()
        {
            // Fixes the type tag to typeVCardList so that the DataType rule below holds for new
            // instances.
            DataType = VariableFieldDataTypes.typeVCardList;
            OutputOnly = true;
        }

        #endregion // Constructor

        #region Properties

        #region VCardListValue

        /// <summary>
        /// VCard List
        /// </summary>
        [DataMember]
        public List<VCard> VCardListValue { get; set; }

        #endregion //VCardListValue

        #region IsInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public Boolean IsInPushPortal { get; set; }

        #endregion // IsInPushPortal

        #region PushPortalOrder

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public byte PushPortalOrder { get; set; }

        #endregion // PushPortalOrder

        #region IsSharedInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [Obsolete("The portal no longer uses shared fields")]
        [DataMember]
        public Boolean IsSharedInPushPortal { get; set; }

        #endregion // IsSharedInPushPortal

        #endregion // Properties

        #region Set

        #region SetValue

        /// <summary>
        /// Sets the variable value
        /// </summary>
        /// <param name="value">The value to set on this variable</param>
        public void SetValue(Object value)
        {
            // The test matches only List<VCard> or a subclass of it; an array or another
            // IEnumerable<VCard> throws InvalidDataException.
            if (value is List<VCard>)
                this.VCardListValue = value as List<VCard>;
            else
                throw new InvalidDataException();
        }

        #endregion // SetValue

        #endregion // Set

        #region Get

        #region GetValue

        /// <summary>
        /// Return the typed value as a native type, agnostic of the field type
        /// </summary>
        /// <returns>The native type</returns>
        public Object GetValue()
        {
            return VCardListValue;
        }

        #endregion // GetValue

        #region ConvertValueFromString

        /// <summary>
        /// Converts base string representation of the type into native
        /// </summary>
        /// <param name="value">The base string</param>
        /// <returns>The native value</returns>
        public Object ConvertValueFromString(String value)
        {
            throw new NotImplementedException();
        }

        #endregion // ConvertValueFromString

        #region IsEqual

        /// <summary>
        /// Determines whether a serialized string is equal
        /// to this value
        /// </summary>
        /// <param name="serializedValue">Serialized string</param>
        /// <returns>T/F</returns>
        public Boolean IsEqual(String serializedValue)
        {
            throw new NotImplementedException();
        }

        #endregion // IsEqual

        #region GetValueAsString

        /// <summary>
        /// Gets a string representation of the value
        /// </summary>
        /// <returns></returns>
        public string GetValueAsString()
        {
            // List<T>.ToString() gives the type name, never the cards, and the ?? does not guard
            // against a null list, which throws here.
            return this.VCardListValue.ToString() ?? "";
        }

        #endregion // GetValueAsString

        #endregion // Get
    }

    /// <summary>
    /// FieldVCardListValidator
    /// </summary>
    public class FieldVCardListValidator : AbstractValidator<FieldVCardList>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVCardListValidator()
        {
            RuleFor(x => x.Scope)
                .NotEmpty();

            RuleFor(x => x.Version)
                .GreaterThan(0);

            RuleFor(x => x.Id)
                .NotEmpty()
                .WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType)
                .Equal(VariableFieldDataTypes.typeVCardList);

            RuleFor(x => x.VariableSourceType)
                .NotEqual(VariableSourceType.Unknown);

            RuleFor(x => x.PredefinedFieldId)
                .NotEmpty();

            RuleFor(x => x.VariableSourceObjectId)
                .NotEmpty()
                .When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

            // NotEmpty rejects both a null list and a list with zero items.
            RuleFor(x => x.VCardListValue)
                .NotEmpty();
        }

        #endregion // Constructor
    }

    #endregion // FieldVCardList

    #region FieldVideo

    /// <summary>
    /// Field Video
    /// </summary>
    [DataContract]
    [Validator(typeof(FieldVideoValidator))]
    public class FieldVideo : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        #region ExtensionData

        ExtensionDataObject theData;

        /// <summary>
        /// Data of members unknown to this contract
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        #endregion // ExtensionData

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVideo()
        {
            // Fixes the type tag to typeVideo so that the DataType rule below holds for new
            // instances.
            DataType = VariableFieldDataTypes.typeVideo;
            OutputOnly = true;
        }

        #endregion // Constructor

        #region Properties

        #region StringValue

        /// <summary>
        /// URL or embed code
        /// </summary>
        [DataMember]
        public string StringValue { get; set; }

        #endregion //StringValue

        #region IsInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public Boolean IsInPushPortal { get; set; }

        #endregion // IsInPushPortal

        #region PushPortalOrder

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [DataMember]
        public byte PushPortalOrder { get; set; }

        #endregion // PushPortalOrder

        #region IsSharedInPushPortal

        /// <summary>
        /// Is this value sent to the push portal
        /// </summary>
        [Obsolete("The portal no longer uses shared fields")]
        [DataMember]
        public Boolean IsSharedInPushPortal { get; set; }

        #endregion // IsSharedInPushPortal

        #endregion // Properties

        #region Set

        #region SetValue

        /// <summary>
        /// Sets the variable value
        /// </summary>
        /// <param name="value">The value to set on this variable</param>
        public void SetValue(Object value)
        {
            // A null value throws here, just as in the other fields; any string is accepted,
            // including an empty one.
            if (value is string)
                this.StringValue = value as string;
            else
                throw new InvalidDataException();
        }

        #endregion // SetValue

        #endregion // Set

        #region Get

        #region GetValue

        /// <summary>
        /// Return the typed value as a native type, agnostic of the field type
        /// </summary>
        /// <returns>The native type</returns>
        public Object GetValue()
        {
            return StringValue;
        }

        #endregion // GetValue

        #region ConvertValueFromString

        /// <summary>
        /// Converts base string representation of the type into native
        /// </summary>
        /// <param name="value">The base string</param>
        /// <returns>The native value</returns>
        public Object ConvertValueFromString(String value)
        {
            throw new NotImplementedException();
        }

        #endregion // ConvertValueFromString

        #region IsEqual

        /// <summary>
        /// Determines whether a serialized string is equal
        /// to this value
        /// </summary>
        /// <param name="serializedValue">Serialized string</param>
        /// <returns>T/F</returns>
        public Boolean IsEqual(String serializedValue)
        {
            throw new NotImplementedException();
        }

        #endregion // IsEqual

        #region GetValueAsString

        /// <summary>
        /// Gets a string representation of the value
        /// </summary>
        /// <returns></returns>
        public string GetValueAsString()
        {
            // Unlike the card field, this returns null, not an empty string, when no value is set.
            return this.StringValue;
        }

        #endregion // GetValueAsString

        #endregion // Get
    }

    /// <summary>
    /// FieldVideoValidator
    /// </summary>
    public class FieldVideoValidator : AbstractValidator<FieldVideo>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FieldVideoValidator()
        {
            RuleFor(x => x.Scope)
                .NotEmpty();

            RuleFor(x => x.Version)
                .GreaterThan(0);

            RuleFor(x => x.Id)
                .NotEmpty()
                .WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType)
                .Equal(VariableFieldDataTypes.typeVideo);

            RuleFor(x => x.VariableSourceType)
                .NotEqual(VariableSourceType.Unknown);

            RuleFor(x => x.PredefinedFieldId)
                .NotEmpty();

            // No rule covers StringValue, so a video field with no link still passes validation.
            RuleFor(x => x.VariableSourceObjectId)
                .NotEmpty()
                .When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }

        #endregion // Constructor
    }

    #endregion // FieldVideo
}
