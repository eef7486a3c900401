/*
 * A validation outcome with id, type, severity, validity, message and the model as an object plus
 * its Type; the generic form adds a typed Model.
 */
using System;

namespace Evvovel.Core.Data.Shared
{
    public interface IModelValidationResult
    {
        Guid Id { get; set; }
        ValidationResultType ResultType { get; set; }
        ValidationResultSeverity ResultSeverity { get; set; }
        Type ModelType { get; set; }
        bool IsValid { get; set; }
        string Message { get; set; }
        object ModelObject { get; set; }
    }

    public interface IModelValidationResult<TModel> : IModelValidationResult
    {
        TModel Model { get; set; }
    }
}
