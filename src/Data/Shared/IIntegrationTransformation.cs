using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Transformations which will transform the incoming data to a more structured format, that we can use.
    /// Turns named inputs into one integration output. The row number and trace id carry row and
    /// trace context.
    /// </summary>
    public interface IIntegrationTransformation
	{
        /// <summary>
        /// Kind of transformation, used to tell transformation implementations apart.
        /// Defines the type of IIntegrationTransformation used
        /// </summary>
        IntegrationTransformationType Type { get; set; }
        /// <summary>
        /// Names of the input values the transformation reads from the inputs dictionary.
        /// Defines the expected Inputs that the transformer requires
        /// </summary>
        List<string> ExpectedInputs { get; set; }
        ///<summary>
        /// define the Lookup Data that is needed for the transformation
        ///</summary>
        List<IntegrationLookupDictionaryInfo> TransformationLookupDataDescription { get; set; }



        /// <summary>
        /// Produces the transformed value for one row, with logs, using lookup tables keyed by the
        /// names in TransformationLookupDataDescription.
        /// Evaluate Naming Convention
        ///
        /// Interface is Input
        /// ConcreteType is Input
        /// Enum is Input
        /// Property is Input
        ///
        /// Interface is *Output
        /// ConcreteType is *Output
        /// Enum is Output
        /// Property is Result
        /// </summary>
        Task<IntegrationTransformationOutput> TransformAsync
            (string filterName, Dictionary<string, string> inputs,
            Dictionary<string, Dictionary<string, string>> transformationLookupData, 
            IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId, int rowNumber);
	}
}
