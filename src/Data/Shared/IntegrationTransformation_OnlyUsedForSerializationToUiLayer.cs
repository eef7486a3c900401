/*
 * Provides a plain IIntegrationTransformation whose properties can be set freely, used to carry a
 * transformation's description. Create copies the type, expected inputs and lookup descriptions
 * from any transformer, so that description can be serialized without the concrete implementation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    public class IntegrationTransformation_OnlyUsedForSerializationToUiLayer : IIntegrationTransformation
    {
        public IntegrationTransformationType Type { get; set; }

        public List<string> ExpectedInputs { get; set; }

        public List<IntegrationLookupDictionaryInfo> TransformationLookupDataDescription { get; set; }

        public Task<IntegrationTransformationOutput> TransformAsync(string filterName, Dictionary<string, string> inputs, Dictionary<string, Dictionary<string, string>> transformationLookupData, IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId, int rowNumber)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The lists are assigned, not cloned, so the result and the source share the same List
        /// instances; a null transformer throws NullReferenceException.
        /// </summary>
        public static IntegrationTransformation_OnlyUsedForSerializationToUiLayer Create(IIntegrationTransformation transformer)
        {
            return new IntegrationTransformation_OnlyUsedForSerializationToUiLayer() { ExpectedInputs = transformer.ExpectedInputs, TransformationLookupDataDescription = transformer.TransformationLookupDataDescription, Type = transformer.Type };
        }
    }
}
