using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Turns named inputs into one integration output. The row number and trace id carry row and
    /// trace context.
    /// </summary>
    public interface IIntegrationTransformation
    {

        /// <summary>
        /// Defines the type of IIntegrationTransformation used
        /// </summary>
        public IntegrationTransformationType Type { get; }

        /// <summary>
        /// Defines the expected Inputs that the transformer requires
        /// </summary>
        public List<string> ExpectedInputs { get; }

        ///<summary>
        /// define the Lookup Data that is needed for the transformation
        ///</summary>
        public List<IntegrationLookupDictionaryInfo> TransformationLookupDataDescription { get; }


        /// <summary>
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

        public Task<IntegrationTransformationOutput> TransformAsync(
            string transformName, 
            Dictionary<string, string> inputs, 
            Dictionary<string, Dictionary<string, string>> transformationLookupData, 
            IntegrationBusinessEntityRecord entityRecord, 
            System.Guid integrationTraceId, 
            int rowNumber);
    }
}
