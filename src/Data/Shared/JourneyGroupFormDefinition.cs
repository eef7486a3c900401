/*
 * Holds the dropdowns of a journey group form and enumerates every combination of their options as
 * one JourneyFormValues each. GetMatchingJourneys can then pair each combination with journeys.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class JourneyGroupFormDefinition : IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }
        [DataMember]
        public List<JourneyGroupFormDropDown> DropDowns { get; set; }
        public List<JourneyFormValues> GetAllPossibleJourneys()
        {
            // With no dropdowns there are no combinations, so the result is empty.
            if (DropDowns == null || DropDowns.Any() == false)
            {
                return new List<JourneyFormValues>();
            }
            var rows = DropDowns.ToArray();
            // The count is the product of option counts. For example, 2 and 3 options give 6, and
            // a dropdown with zero options makes it 0 and the result empty.
            int totalNumberOfValueCombinations = 1;
            foreach (var row in DropDowns)
            {
                totalNumberOfValueCombinations *= row.Options.Count;
            }
            // One option index per dropdown, all starting at 0, stepped like an odometer.
            var incrementer = Enumerable.Range(1, DropDowns.Count).Select(m => 0).ToArray();
            var possibleValues = Enumerable.Range(1, totalNumberOfValueCombinations).Select(_ =>
                new JourneyFormValues { Values = new List<JourneyFormValue>() }).ToArray();
            for (int count = 0; count < possibleValues.Length; count++)
            {
                for (int inc = 0; inc < incrementer.Length; inc++)
                {
                    // Each combination lists the dropdowns in DropDowns order, each with the
                    // option at its current index.
                    possibleValues[count].Values.Add(new JourneyFormValue { DropDownId = rows[inc].Id, 
                        Value = rows[inc].Options.ToArray()[incrementer[inc]].Id });
                }
                // Advances from the last dropdown: it steps up if not at its last option,
                // otherwise it wraps to 0 and carries left. With 2 and 3 options the order is
                // (0,0),(0,1),(0,2),(1,0),(1,1),(1,2).
                for (int inc = incrementer.Length - 1; inc >= 0; inc--)
                {
                    if (incrementer[inc] < rows[inc].Options.Count - 1)
                    {
                        incrementer[inc]++;
                        // Setting inc to -1 ends the carry loop right after the first index that
                        // stepped up.
                        inc = -1;
                    }
                    else
                    {
                        incrementer[inc] = 0;
                    }
                }
            }
            return possibleValues.ToList();
        }
    }
}
