/*
 * Helpers over JourneyFormValues: selecting the journeys whose group form answers match a given
 * answer set, and rendering an answer set as text through a form definition.
 */
namespace Evvovel.Core.Data.Shared
{
    public static class JourneyFormValuesExtensions
    {
        /// <summary>
        /// Matching uses IsEquivalentTo, so answer order does not matter; a null candidate list
        /// yields an empty list, not null.
        /// </summary>
        public static List<Journey> GetMatchingJourneys(this JourneyFormValues formValues, List<Journey> possibleJourneys)
        {
            return possibleJourneys?.Where(m => formValues.IsEquivalentTo(m.JourneyGroupFormValues))?.ToList() ?? new List<Journey>();
        }
        public static string ToDescription(this JourneyFormValues formValues, JourneyGroupFormDefinition formDefinition)
        {
            // Sorting by dropdown id, then option id, makes the text independent of answer order.
            // An unknown dropdown or option renders as empty text. An example with ids sorting
            // Size before Color gives "Size:Large-Color:Red".
            return string.Join("-", formValues.Values.OrderBy(m => m.DropDownId).ThenBy(m => m.Value).Select(m => {
                string GetDropdownPromptForId(Guid dropdownId) => formDefinition.DropDowns.FirstOrDefault(m => m.Id == dropdownId)?.Prompt ?? string.Empty;
                string GetDropDownOptionForId(Guid dropdownId, Guid optionId) => formDefinition.DropDowns.FirstOrDefault(m => m.Id == dropdownId)
                    ?.Options.FirstOrDefault(m => m.Id == optionId)?.Value ?? string.Empty;
                return GetDropdownPromptForId(m.DropDownId) + ":" + GetDropDownOptionForId(m.DropDownId, m.Value);
            }));
        }
    }
}
