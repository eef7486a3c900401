using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Filter which will filter out records not needed 
    /// Decides whether an integration row should be ignored.
    /// </summary>
	public interface IIntegrationFilter
	{
        /// <summary>
        /// Kind of filter, used to tell filter implementations apart.
        /// Defines the type of IIntegrationFilter used
        /// </summary>
        IntegrationTransformationFilterType Type { get; set; }
        /// <summary>
        /// Names of the input values the filter reads from the inputs dictionary.
        /// Defines the expected Inputs that the transformer requires
        /// </summary>
        List<string> ExpectedInputs { get; set; }
        /// <summary>
        /// define the Lookup Data that is needed for the filter
        /// </summary>
        List<IntegrationLookupDictionaryInfo> FilterLookupDataDescription { get; set; }

        /// <summary>
        /// Decides for one imported row whether it is dropped; lookup data is keyed by the names in
        /// FilterLookupDataDescription.
        /// Evaluate Naming Convention
        ///
        /// Interface is Input
        /// ConcreteType is Input
        /// Enum is Input
        /// Property is Input
        ///
        /// Interface is *Output
        /// ConcreteType is *Output
        /// Enum is FilterOutput
        /// Property is Result
        ///
        /// Enum Output is named IntegrationTransformationOutput because these are really just the opposite of a
        /// transform, since really this is what the filter does and tranforms do not need to build on this.
        /// </summary>
        Task<IntegrationTransformationFilterOutput> ShouldWeIgnoreAsync(
            string filterName, Dictionary<string, string> inputs, 
            Dictionary<string,Dictionary<string,string>> filterLookupData,
            int rowNumber,IntegrationBusinessEntityRecord entityRecord,Guid integrationTraceId);
    }
}
