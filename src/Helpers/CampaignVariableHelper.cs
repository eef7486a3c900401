using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;
using Core.Data.Comparers;
using System.Linq;
using Evvovel.Core.Helpers;
using System;

namespace Evvovel.Core.Helpers

{
    /// <summary>
    /// Helper class, mainly to keep campaign variable specific methods to a single location. 
    /// This way any changes to the way campaign variables work are made here, 
    /// instead of anywhere else that operates on campaign variables like the data renderer.
    /// </summary>
    /// 
    public static class CampaignVariableHelper
    {
        /// <summary>
        /// Gets the variable whose predefined field matches predefinedFieldName.
        /// If several variables match, the one in the preferred language is returned, then the one in the fallback language,
        /// then the one with an unknown language, and otherwise the first match.
        /// </summary>
        /// <param name="variables">The collection of Campaign variables to search.</param>
        /// <param name="predefinedFieldName">The type of variable that you are looking for by name, not Id.</param>
        /// <param name="preferredLanguage">The language to prefer when several variables match.</param>
        /// <param name="fallbackLanguage">The language to use when no variable in the preferred language matches.</param>
        /// <returns>The matching campaign variable, or null if none matches.</returns>
        public static async Task<ICampaignVariable> GetVariableAsync(this List<ICampaignVariable> variables, string predefinedFieldName, LocalizationLanguageCode preferredLanguage = LocalizationLanguageCode.English, LocalizationLanguageCode fallbackLanguage = LocalizationLanguageCode.English)
        {
            // An unknown field name gives a null id, so only variables with a null
            // PredefinedFieldId would match.
            var predefinedField = await PredefinedFieldRecordHelper.GetByNameAsync(predefinedFieldName);
            var predefinedFieldId = predefinedField?.Id;

            // Deferred query: it is re-evaluated by Count, each Any and FirstOrDefault, so the
            // list must not change while this runs.
            var matchingvariables = variables.Where(c => c.PredefinedFieldId == predefinedFieldId);
            // The language preference is only applied when more than one variable matches. A
            // single match is returned whatever its language, and no match returns null.
            if (matchingvariables.Count() > 1)
            {
                //handle the presence of multiple languages. Note, we don't know which is currently selected language for the user,
                //so we can't call "GetVariable" with that.

                //first search multiple by PreferredLanguage
                if (matchingvariables.Any(c => c.Language == preferredLanguage))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == preferredLanguage);
                }
                //then fallback language
                else if (matchingvariables.Any(c => c.Language == fallbackLanguage))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == fallbackLanguage);
                }
                //then unknown
                else if (matchingvariables.Any(c => c.Language == LocalizationLanguageCode.Unknown))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == LocalizationLanguageCode.Unknown);
                }
                //Just give them the first one
                else
                {
                    return matchingvariables.FirstOrDefault();
                }

            }
            else
            {
                return matchingvariables.FirstOrDefault();
            }
        }
        /// <summary>
        /// Same selection as GetVariableAsync, but also requires the variable Id to equal Id.
        /// Returns null when nothing matches.
        /// </summary>
        public static async Task<ICampaignVariable> GetVariableWithIDAsync(this List<ICampaignVariable> variables, string predefinedFieldName, Guid Id, LocalizationLanguageCode preferredLanguage = LocalizationLanguageCode.English, LocalizationLanguageCode fallbackLanguage = LocalizationLanguageCode.English)
        {
            var predefinedField = await PredefinedFieldRecordHelper.GetByNameAsync(predefinedFieldName);
            var predefinedFieldId = predefinedField?.Id;

            var matchingvariables = variables.Where(c => c.PredefinedFieldId == predefinedFieldId && c.Id == Id);
            if (matchingvariables.Count() > 1)
            {
                //handle the presence of multiple languages. Note, we don't know which is currently selected language for the user,
                //so we can't call "GetVariable" with that.

                //first search multiple by PreferredLanguage
                if (matchingvariables.Any(c => c.Language == preferredLanguage))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == preferredLanguage);
                }
                //then fallback language
                else if (matchingvariables.Any(c => c.Language == fallbackLanguage))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == fallbackLanguage);
                }
                //then unknown
                else if (matchingvariables.Any(c => c.Language == LocalizationLanguageCode.Unknown))
                {
                    return matchingvariables.FirstOrDefault(c => c.Language == LocalizationLanguageCode.Unknown);
                }
                //Just give them the first one
                else
                {
                    return matchingvariables.FirstOrDefault();
                }
            }
            else
            {
                return matchingvariables.FirstOrDefault();
            }
        }

        /// <summary>
        /// A null list is treated as empty, so this returns whatever
        /// PredefinedFieldRecordHelper.GetVariable yields for no variables instead of throwing.
        /// </summary>
        public static ICampaignVariable GetVariable(this List<ICampaignVariable> variables, PredefinedFieldRecord predefinedField, VariableScopes scope, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            return PredefinedFieldRecordHelper.GetVariable(predefinedField, variables ?? new List<ICampaignVariable>(), scope, language, instance);
        }

        /// <summary>
        /// This will alter the value of the campaign variable for the key passed in the list of current values. If the value is empty or default the variable will be removed from the collection
        /// </summary>
        /// <param name="predefinedField">the predefined field of the variable who's value is being updated</param>
        /// <param name="value">the value that the variable should have, an empty or default value means to remove the variable from the list of variables</param>
        /// <returns></returns>
        public static List<ICampaignVariable> AddOrUpdateCampaignVariable(this List<ICampaignVariable> variables, PredefinedFieldRecord predefinedField, VariableScopes scope, dynamic value, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            //find variable
            var variable = variables.GetVariable(predefinedField, scope, language, instance);
            // An empty or default value removes an existing variable. When no variable exists,
            // even an empty value falls through and a new variable is created with it.
            if (PredefinedFieldRecordHelper.IsDefaultOrEmpty(predefinedField, value) && variable != null)
            {
                variables.Remove(variable);
            }
            else if (variable != null)
            {
                //update value
                variable.SetValue(value);
            }
            else
            {
                //create it           
                var newVariable = PredefinedFieldRecordHelper.CreateVariable(predefinedField, scope, value, language: language, instance: instance);
                variables.Add(newVariable);
            }
            // Returns the same list it was given, mutated in place, to allow chaining.
            return variables;
        }

        /// <summary>
        /// Does nothing when no variable matches the field, scope, language and instance.
        /// </summary>
        public static void RemoveCampaignVariable(this List<ICampaignVariable> variables, PredefinedFieldRecord predefinedField, VariableScopes scope, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            //find variable
            var variable = variables.GetVariable(predefinedField, scope, language, instance);
            if (variable != null)
            {
                variables.Remove(variable);
            }
        }

        /// <summary>
        /// Merges newValues into currentValues in place, matching by
        /// CampaignVariableRepresentationComparer. Matches have their value copied onto the
        /// existing instance, while non-matches are appended as the same instances. Both are
        /// stamped with gotVariablesFrom.
        /// </summary>
        public static void MergeCampaignVariables(this List<ICampaignVariable> currentValues, List<ICampaignVariable> newValues, string gotVariablesFrom)
        {
            CampaignVariableRepresentationComparer comparer = new CampaignVariableRepresentationComparer();

            // Both sets are computed before any change so the appends do not affect the matching.
            // Intersect and Except also drop duplicates within newValues, so only one of several
            // equal new variables is used.
            var variablesToUpdate = newValues.Intersect(currentValues, comparer).ToList();
            var variablesToAdd = newValues.Except(currentValues, comparer).ToList();

            //do the updates
            foreach (var updateVariable in variablesToUpdate)
            {
                // Single throws if currentValues holds more than one variable equal under the
                // comparer, so currentValues must not contain duplicates by that comparer.
                var existingVariable = currentValues.Single(m => comparer.Equals(m, updateVariable));
                existingVariable.SetValue(updateVariable.GetValue());
                existingVariable.DebugVariableSource = gotVariablesFrom;
            }

            //do the adds
            foreach (var addVariable in variablesToAdd)
            {
                addVariable.DebugVariableSource = gotVariablesFrom;
            }
            currentValues.AddRange(variablesToAdd);

        }



        /// <summary>
        /// Builds a lookup from placeholder text to value, then substitutes once at the end. A null
        /// copy is treated as an empty string. Placeholders have the form "[# Name #]", where Name
        /// is the predefined field name with spaces removed. So a field named "First Name" fills
        /// "[# FirstName #]".
        /// </summary>
        public static async Task<string> DoVariableReplacementsAsync(this List<ICampaignVariable> variables, string copy, bool IsHtml = false)
        {
            var predefinedFieldsReader = PredefinedFieldRecordHelper.GetReader();
            var retval = copy;
            if (copy == null)
                retval = "";

            Dictionary<string, string> replacements = new Dictionary<string, string>();
            void addReplacement(string replacementText, string replacementValue)
            {
                // The first value registered for a placeholder wins. The newline entry is added
                // before any variable, and later variables with the same field name are ignored.
                // List order therefore decides which of two same-named variables (e.g. different
                // languages) fills the copy.
                if (!replacements.ContainsKey(replacementText))
                    replacements[replacementText] = replacementValue;
            }

            // The newline placeholder becomes "<br>" for HTML copy so line breaks survive
            // rendering, and the platform newline otherwise.
            if (IsHtml)
                addReplacement(Evvovel.Core.Globals.Constants.General.NewLine, "<br>");
            else
                addReplacement(Evvovel.Core.Globals.Constants.General.NewLine, System.Environment.NewLine);

            
            foreach (ICampaignVariable v in variables)
            {
                // The field is looked up per variable. Its Name is dereferenced without a null
                // check, so every variable is expected to reference an existing predefined field.
                var predefinedField = await predefinedFieldsReader.GetAsync(v.PredefinedFieldId);
                var predefinedName = predefinedField.Name.Replace(" ", "");
                // Data types without a case here add no placeholder, so their tokens are left to
                // whatever StringHelper.ApplySubstitutionVariables does with unmatched keys.
                switch (v.DataType)
                {
                    case VariableFieldDataTypes.typeInt:
                        addReplacement("[# " + predefinedName + " #]", ((FieldInt)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeDouble:
                        addReplacement("[# " + predefinedName + " #]", ((FieldDouble)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeText:
                        addReplacement("[# " + predefinedName + " #]", ((FieldText)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeEmail:
                        addReplacement("[# " + predefinedName + " #]", ((FieldEmail)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeBoolean:
                        addReplacement("[# " + predefinedName + " #]", ((FieldBoolean)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeImage:
                        addReplacement("[# " + predefinedName + " #]", ((FieldImage)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeLinkList:
                        addReplacement("[# " + predefinedName + " #]", ((FieldLinkList)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeColor:
                        addReplacement("[# " + predefinedName + " #]", ((FieldColor)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeVideo:
                        addReplacement("[# " + predefinedName + " #]", ((FieldVideo)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeVCard:
                        // A contact card expands into one placeholder per part, e.g. "[#
                        // Doctor.FirstName #]". A variable with no card fills its parts with empty
                        // text. The address parts are only added when the card has an address;
                        // otherwise those tokens get no value.
                        var vCard = ((FieldVCard)v).GetValue() as VCard;
                        addReplacement("[# " + predefinedName + ".FirstName #]", vCard?.FirstName);
                        addReplacement("[# " + predefinedName + ".LastName #]", vCard?.LastName);
                        addReplacement("[# " + predefinedName + ".PhoneNumber #]", vCard?.PhoneNumber);
                        addReplacement("[# " + predefinedName + ".Specialty #]", vCard?.Specialty);
                        addReplacement("[# " + predefinedName + ".Suffix #]", vCard?.Suffix);
                        addReplacement("[# " + predefinedName + ".URL #]", vCard?.URL);
                        addReplacement("[# " + predefinedName + ".VCardName #]", vCard?.VCardName);

                        if (vCard?.Address != null)
                        {
                            addReplacement("[# " + predefinedName + ".Address.Address1 #]", vCard.Address.Address1);
                            addReplacement("[# " + predefinedName + ".Address.Address2 #]", vCard.Address.Address2);
                            addReplacement("[# " + predefinedName + ".Address.City #]", vCard.Address.City);
                            addReplacement("[# " + predefinedName + ".Address.State #]", vCard.Address.State);
                            addReplacement("[# " + predefinedName + ".Address.Zip #]", vCard.Address.Zip);
                        }
                        break;

                    case VariableFieldDataTypes.typePhoneNumber:
                        addReplacement("[# " + predefinedName + " #]", ((FieldPhoneNumber)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeDate:
                        addReplacement("[# " + predefinedName + " #]", ((FieldDate)v).GetValueAsString());
                        break;
                    case VariableFieldDataTypes.typeAddress:
                        // An address expands into one placeholder per part, e.g. "[# Office.City
                        // #]". There is no bare "[# Office #]" token for this type. A variable
                        // with no address fills its parts with empty text.
                        var addr = ((FieldAddress)v).GetValue() as Address;
                        addReplacement("[# " + predefinedName + ".Address1 #]", addr?.Address1);
                        addReplacement("[# " + predefinedName + ".Address2 #]", addr?.Address2);
                        addReplacement("[# " + predefinedName + ".City #]", addr?.City);
                        addReplacement("[# " + predefinedName + ".State #]", addr?.State);
                        addReplacement("[# " + predefinedName + ".Zip #]", addr?.Zip);
                        break;
                }
            }
            return StringHelper.ApplySubstitutionVariables(retval, replacements);
        }
        /// <summary>
        /// Returns the predefined field record this variable refers to, via the shared reader.
        /// </summary>
        public static async Task<PredefinedFieldRecord> GetPredefinedFieldAsync(this ICampaignVariable variable)
        {
            return await PredefinedFieldRecordHelper.GetReader().GetAsync(variable.PredefinedFieldId);
        }

    }
}
