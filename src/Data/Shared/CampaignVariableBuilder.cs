using System;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Fluent builder for one campaign variable. Create must be called first, because every other step
/// writes to the variable it makes and would hit a null before that.
/// </summary>
public class CampaignVariableBuilder
{
    private ICampaignVariable campaignVariable;

    /// <summary>
    /// Create a Campaign Variable for a PredefinedFieldRecord, with some default value based on the PredefinedField type
    /// </summary>
    /// <param name="predefinedField">The Predefined field to base the campaign variable off of</param>
    /// <param name="defaultValue">The default value of the campaign variable</param>
    /// <returns>A campaign variable</returns>
    public CampaignVariableBuilder Create(PredefinedFieldRecord predefinedField, object defaultValue)
    {
        // The PredefinedField type picks the concrete field class; any type not listed throws
        // ArgumentException, so a new data type needs its own case here.
        switch (predefinedField.Type)
        {
            case VariableFieldDataTypes.typeInt:
                campaignVariable = new FieldInt();
                break;
            case VariableFieldDataTypes.typeDouble:
                campaignVariable = new FieldDouble();
                break;
            case VariableFieldDataTypes.typeText:
                campaignVariable = new FieldText();
                break;
            case VariableFieldDataTypes.typeEmail:
                campaignVariable = new FieldEmail();
                break;
            case VariableFieldDataTypes.typeBoolean:
                campaignVariable = new FieldBoolean();
                break;
            case VariableFieldDataTypes.typeImage:
                campaignVariable = new FieldImage();
                break;
            case VariableFieldDataTypes.typeLinkList:
                campaignVariable = new FieldLinkList();
                break;
            case VariableFieldDataTypes.typeColor:
                campaignVariable = new FieldColor();
                break;
            case VariableFieldDataTypes.typeVideo:
                campaignVariable = new FieldVideo();
                break;
            case VariableFieldDataTypes.typeVCard:
                campaignVariable = new FieldVCard();
                break;
            case VariableFieldDataTypes.typePhoneNumber:
                campaignVariable = new FieldPhoneNumber();
                break;
            case VariableFieldDataTypes.typeDate:
                campaignVariable = new FieldDate();
                break;
            case VariableFieldDataTypes.typeVCardList:
                campaignVariable = new FieldVCardList();
                break;
            case VariableFieldDataTypes.typeAddress:
                campaignVariable = new FieldAddress();
                break;
            default:
                throw new ArgumentException(
                    $"CampaignVariableBuilder Campaign Variable of type {predefinedField.Type} is not supported.");
        }

        // A fresh Id is always assigned; UsesId must come after Create to keep a copied variable's
        // Id.
        campaignVariable.Id = Guid.NewGuid();
        // The cast to dynamic picks the SetValue overload at run time from the value's real type,
        // so a value that fits no overload fails only when this line runs.
        campaignVariable.SetValue((dynamic)defaultValue);
        campaignVariable.PredefinedFieldId = predefinedField.Id;
        campaignVariable.VisibleName = predefinedField.Name;
        campaignVariable.SerializedPossibleValues = ""; //not currently stored in this record as it is serialized.            
        return this;
    }

    /// <summary>
    /// Assumes the associated entity always needs this ID to replace with new instance for the portal
    /// propagates the ID from a copied ICampaignVariable
    /// </summary>
    /// <param name="id">The old variable Id</param>
    /// <returns></returns>
    public CampaignVariableBuilder UsesId(Guid id)
    {
        // Marks the Id as carried over, not newly made, so it can be swapped for the new instance.
        campaignVariable.HasMeaningfulId = true;
        campaignVariable.Id = id;
        return this;
    }

    public CampaignVariableBuilder HasScope(VariableScopes scope)
    {
        // Unknown counts as no scope and is refused, though the exception thrown is
        // ArgumentNullException.
        if (scope == VariableScopes.Unkown)
        {
            throw new ArgumentNullException("VariableScopes");
        }

        campaignVariable.Scope = scope;
        return this;
    }

    public CampaignVariableBuilder CreatedBy(Guid createdBy)
    {
        campaignVariable.CreatedBy = createdBy;
        return this;
    }

    public CampaignVariableBuilder IsOutputOnly()
    {
        campaignVariable.OutputOnly = true;
        // Output-only sets both the flag and the source type, and a later UpdatedByObject call
        // replaces the source type.
        campaignVariable.VariableSourceType = VariableSourceType.OutputOnly;
        return this;
    }

    public CampaignVariableBuilder UsedInPushPortal(bool isInPushPortal)
    {
        campaignVariable.IsInPushPortal = isInPushPortal;
        return this;
    }

    /// <summary>
    /// If the ICampaignVariable is part of a Serialized Object (Like a landing page, or LPC),
    /// they are not able to updated the values by themselves, so they need to store their ID (e.g. Landing Page Id)
    /// </summary>
    /// <param name="type">Associated type of object this variable is part of</param>
    /// <param name="sourceObjectId">Id of the object</param>
    /// <returns></returns>
    public CampaignVariableBuilder UpdatedByObject(VariableSourceType type, Guid sourceObjectId)
    {
        // Variables inside a serialized object such as a landing page can't be updated alone, so
        // they keep the owning object's Id.
        campaignVariable.VariableSourceObjectId = sourceObjectId;
        campaignVariable.VariableSourceType = type;
        return this;
    }

    public CampaignVariableBuilder OrderInPushPortal(byte order)
    {
        campaignVariable.PushPortalOrder = order;
        return this;
    }


    [Obsolete("The portal no longer uses shared fields")]
    public CampaignVariableBuilder IsSharedInPushPortal(bool isSharedInPushPortal)
    {
        campaignVariable.IsSharedInPushPortal = isSharedInPushPortal;
        return this;
    }

    /// <summary>
    /// Will fill out the values for the ICampaignVariable from the list indicated by the listId
    /// Usefull for creating dropdowns, and populating them from backend values (e.g. a list of all Languages)
    /// </summary>
    /// <param name="listId">Id of the values list to draw from</param>
    /// <returns></returns>
    public CampaignVariableBuilder GetValuesFromList(Guid listId)
    {
        // FromList and UseValueList go together; the list Id names where the dropdown's values
        // come from.
        campaignVariable.FromList = true;
        campaignVariable.UseValueList = listId;
        return this;
    }

    /// <summary>
    /// For variables that will be serialized with an Integer Representation.
    /// Usefull for Ordered Things (e.g. Items with a display order)
    /// </summary>
    /// <param name="instance">The Int that this instance should be serialized as</param>
    /// <returns></returns>
    public CampaignVariableBuilder WithInstance(int instance)
    {
        campaignVariable.Instance = instance;
        return this;
    }

    /// <summary>
    /// Sets the Human Readable form of the Friendly Name for display in the Portal
    /// </summary>
    /// <param name="name">Name of the campaign variable to expected to human people</param>
    /// <returns></returns>
    public CampaignVariableBuilder WithVisibleName(string name)
    {
        campaignVariable.VisibleName = name;
        return this;
    }

    public CampaignVariableBuilder WithLanguage(LocalizationLanguageCode language)
    {
        campaignVariable.Language = language;
        return this;
    }

    public CampaignVariableBuilder WithValue(object value)
    {
        // Same dynamic dispatch as in Create; this replaces the default value set there.
        campaignVariable.SetValue((dynamic)value);
        return this;
    }

    /// <summary>
    /// Finalizes the creation of the object, and validates its shape
    /// </summary>
    /// <returns></returns>
    public ICampaignVariable Build()
    {
        // Created is stamped at build time, not at Create, so repeated builds move it.
        campaignVariable.Created = DateTime.UtcNow;
        // Throws ValidationException when the variable is invalid, so callers get only valid
        // variables back.
        ValidatorAttribute.Validate(campaignVariable, true);
        return campaignVariable;
    }

    /// <summary>
    /// Finalizes the creation of the object, but doesnt validate its shape.
    /// Useful to know if one instance of the builder has the same values as another instance of the builder
    /// </summary>
    /// <returns></returns>
    internal ICampaignVariable BuildForComparison()
    {
        // Skips validation so that half-filled variables can be compared; Created is still
        // overwritten.
        campaignVariable.Created = DateTime.UtcNow;
        return campaignVariable;
    }
}
