using System;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Campaign variable contract: it is versioned, audited, globally unique and a table
    /// prerequisite.
    /// </summary>
    public interface ICampaignVariable : ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable
    {
        /// <summary>
        /// Sets the type that ConvertValueFromString and IsEqual work with.
        /// </summary>
        VariableFieldDataTypes DataType { get; set; }
        VariableSourceType VariableSourceType { get; set; }

        /// <summary>
        /// this represents different things, depending on the source type,properties
        /// </summary>
        Guid VariableSourceObjectId { get; set; }

        /// <summary>
        /// The meaning of the scope value is defined by VariableScopes.
        /// </summary>
        VariableScopes Scope { get; set; }
        /// <summary>
        /// sets the in-memory value of the variable
        /// Used after retrieval or deserialization
        /// </summary>
        /// <param name="value"></param>
        void SetValue(object value);
        /// <summary>
        /// Gets the in-memory value of the variable
        /// </summary>
        /// <returns></returns>
        object GetValue();


        /// <summary>
        /// converts a string to the underlying DataType (if it is supported)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        object ConvertValueFromString(string value);

        /// <summary>
        /// These flags only control how the variable is used and shown; they do not change the
        /// stored value.
        /// </summary>
        bool OutputOnly { get; set; }
        bool IsInPushPortal { get; set; }

        /// <summary>
        /// Marked obsolete; using it produces a compiler warning.
        /// </summary>
        [Obsolete("The portal no longer uses shared fields")]
        bool IsSharedInPushPortal { get; set; }

        /// <summary>
        /// checks if the in-memory value is equal to a serialized value
        /// </summary>
        /// <param name="serializedValue"></param>
        /// <returns></returns>
        bool IsEqual(String serializedValue);
        /// <summary>
        /// Used in UI
        /// </summary>
        string VisibleName { get; set; }

        /// <summary>
        /// Built-in/pre-defined variables cannot ever be wiped out (i.e. like first_name, full_name)
        /// This is pre-defined field Id.
        /// </summary>
        Guid PredefinedFieldId { get; set; }

        /// <summary>
        /// The possible values in serialized form. Their format is decided by the implementer.
        /// </summary>
        String SerializedPossibleValues
        {
            get;set;
        }

        /// <summary>
        /// Helper value for implementation in the portal.  Memory Only.  Not stored in DB.
        /// </summary>
        byte PushPortalOrder { get; set; }


        /// <summary>
        /// Together with UseValueList, this ties the variable to a value list identified by a Guid.
        /// </summary>
        bool FromList { get; set; }

        Guid UseValueList { get; set; }

        /// <summary>
        /// if there are multiple outputs produced by a single Exit Point, this allows you to distinguish between them.
        /// </summary>
        int Instance { get; set; }

        /// <summary>
        /// The language of the variable's value.
        /// </summary>
        LocalizationLanguageCode Language { get; set; }

        /// <summary>
        /// this method is used to determine if the reference to the predefined variable is meaningful.
        /// A meaningful reference can mean the variable is referenced in one or more activities, or is referenced externally
        /// (account set up or direct api posting).
        /// </summary>
        /// <returns>true if the variable is in use by activities or external api callers</returns>
        bool HasMeaningfulId { get; set; }

        /// <summary>
        /// Gets the in-memory value of the variable, converts it to a string, and returns it.  Useful for debugging.
        /// </summary>
        /// <returns></returns>
        string GetValueAsString();
        /// <summary>
        /// an indicator as to what triggered this variable update
        /// </summary>
        string DebugVariableSource { get; set; }
    }
}
