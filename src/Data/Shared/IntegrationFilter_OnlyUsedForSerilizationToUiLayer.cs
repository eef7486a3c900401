/*
 * Provides a plain IIntegrationFilter whose properties can be set freely, used to carry a filter's
 * description. Create copies the type, expected inputs and lookup descriptions from any filter, so
 * that description can be serialized without the concrete implementation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    public class IntegrationFilter_OnlyUsedForSerilizationToUiLayer : IIntegrationFilter
    {
        public IntegrationTransformationFilterType Type { get; set; }

        public List<string> ExpectedInputs { get; set; }

        public List<IntegrationLookupDictionaryInfo> FilterLookupDataDescription { get; set; }

        public Task<IntegrationTransformationFilterOutput> ShouldWeIgnoreAsync(string filterName, Dictionary<string, string> inputs, Dictionary<string, Dictionary<string, string>> filterLookupData, int rowNumber, IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The lists are assigned, not cloned, so the result and the source filter share the same
        /// List instances; a null filter throws NullReferenceException.
        /// </summary>
        public static IntegrationFilter_OnlyUsedForSerilizationToUiLayer Create(IIntegrationFilter filter)
        {
            return new IntegrationFilter_OnlyUsedForSerilizationToUiLayer() { ExpectedInputs = filter.ExpectedInputs, FilterLookupDataDescription = filter.FilterLookupDataDescription, Type = filter.Type };
        }
    }
}
