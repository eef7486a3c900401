using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Transformations which will transform the incoming data to a more structured format, that we can use.
    /// </summary>
    public interface IIntegrationTransformation
	{
        /// <summary>
        /// Kind of transformation, used to tell transformation implementations apart.
        /// </summary>
        IntegrationTransformationType Type { get; set; }
        /// <summary>
        /// Names of the input values the transformation reads from the inputs dictionary.
        /// </summary>
        List<string> ExpectedInputs { get; set; }
        List<IntegrationLookupDictionaryInfo> TransformationLookupDataDescription { get; set; }



        /// <summary>
        /// Produces the transformed value for one row, with logs, using lookup tables keyed by the
        /// names in TransformationLookupDataDescription.
        /// </summary>
        Task<IntegrationTransformationOutput> TransformAsync
            (string filterName, Dictionary<string, string> inputs,
            Dictionary<string, Dictionary<string, string>> transformationLookupData, 
            IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId, int rowNumber);
	}
}
