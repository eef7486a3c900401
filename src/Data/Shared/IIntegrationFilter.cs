using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Filter which will filter out records not needed 
    /// </summary>
	public interface IIntegrationFilter
	{
        /// <summary>
        /// Kind of filter, used to tell filter implementations apart.
        /// </summary>
        IntegrationTransformationFilterType Type { get; set; }
        /// <summary>
        /// Names of the input values the filter reads from the inputs dictionary.
        /// </summary>
        List<string> ExpectedInputs { get; set; }
        List<IntegrationLookupDictionaryInfo> FilterLookupDataDescription { get; set; }

        /// <summary>
        /// Decides for one imported row whether it is dropped; lookup data is keyed by the names in
        /// FilterLookupDataDescription.
        /// </summary>
        Task<IntegrationTransformationFilterOutput> ShouldWeIgnoreAsync(
            string filterName, Dictionary<string, string> inputs, 
            Dictionary<string,Dictionary<string,string>> filterLookupData,
            int rowNumber,IntegrationBusinessEntityRecord entityRecord,Guid integrationTraceId);
    }
}
