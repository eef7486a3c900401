using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// FormViewField
    /// </summary>
    public class FormViewField
    {
        /// <summary>
        /// Label to display for field
        /// </summary>
        [Obsolete("Use LocalizationData instead")]
        public string Label { get; set; }

        /// <summary>
        /// FieldName to use when submitting
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// The data type of the field
        /// </summary>
        public VariableFieldDataTypes Type { get; set; }

        /// <summary>
        /// Order of the field in the push portal
        /// </summary>
        public int PushPortalOrder { get; set; }

        /// <summary>
        /// Shared Push Portal create form
        /// </summary>
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal { get; set; }

        /// <summary>
        /// The default value for the given field. Right now this is just set on creation using a default password which can be overridden.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The possible values for a field. (Not required)
        /// Value to be submitted for the field
        /// Text value to display for the list item
        /// </summary>
        public Dictionary<string, string> PossibleValues { get; set; }

        /// <summary>
        /// The list id for the field if the field is a list.
        /// </summary>
        public Guid ListId { get; set; }

        /// <summary>
        /// Get the label for a provided localization code
        /// </summary>
        /// <param name="localizationCode">The localization code</param>
        /// <returns>The LocalizedLabel</returns>
        public LocalizedLabel GetLabel(LocalizationLanguageCode localizationCode)
        {
            // Lookup order is requested language, then English, then any entry; the result is null
            // only when LocalizationData is empty.
            var match = LocalizationData.FirstOrDefault(m => m.Localization == localizationCode);

            match ??= LocalizationData.FirstOrDefault(m => m.Localization == LocalizationLanguageCode.English);

            // This last fallback still returns something when neither the requested language nor
            // English is present.
            match ??= LocalizationData.FirstOrDefault();

            return match;
        }

        /// <summary>
        /// Localization data
        /// </summary>
        public List<LocalizedLabel> LocalizationData { get; set; } = new ();
    }
}
