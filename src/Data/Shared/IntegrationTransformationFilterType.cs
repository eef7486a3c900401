/*
 * Byte-backed filters for integration transformations. TransformProcedureMapper here is 3, while
 * the same name in IntegrationTransformationType is 1, so the two enums cannot be converted by
 * number; casting 3 across would give TransformVariable.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationTransformationFilterType : byte
    {
        [Description(@"There should never be a transformation filter with this type")]
        Unknown = 0,
        [Description(@"Filter that restricts to only dates that are greater than today")]
        DateGreaterThanToday = 1,
        [Description(@"Filter that filters out any string NOT in the filters list.")]
        ByStringList = 2,
        [Description(@"Filter that filters out by Procedure mapping service.")]
        TransformProcedureMapper = 3
    }
}
