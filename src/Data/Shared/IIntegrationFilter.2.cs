using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Decides whether an integration row should be ignored.
    /// </summary>
    public interface IIntegrationFilter
    {
        /// <summary>
        /// Defines the type of IIntegrationFilter used
        /// </summary>
        IntegrationTransformationFilterType Type { get; }

        /// <summary>
        /// Defines the expected Inputs that the transformer requires
        /// </summary>
        List<string> ExpectedInputs { get; }

        /// <summary>
        /// define the Lookup Data that is needed for the filter
        /// </summary>
        List<IntegrationLookupDictionaryInfo> FilterLookupDataDescription { get; }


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
        /// Enum is FilterOutput
        /// Property is Result
        ///
        /// Enum Output is named IntegrationTransformationOutput because these are really just the opposite of a
        /// transform, since really this is what the filter does and tranforms do not need to build on this.
        /// </summary>

        Task<IntegrationTransformationFilterOutput> ShouldWeIgnoreAsync(
            string filterName,
            Dictionary<string, string> inputs, 
            Dictionary<string, Dictionary<string, string>> filterLookupData,
            int rowNumber,
            IntegrationBusinessEntityRecord entityRecord,
            System.Guid integrationTraceId);
    }
}
