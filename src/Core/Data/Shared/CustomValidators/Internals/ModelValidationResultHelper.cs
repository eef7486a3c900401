/*
 * Builds starting validation results for a model, in an untyped and a generic form, stamping each
 * with the model's Guid when it implements IGloballyUnique.
 */
using System;
using Evvovel.Core.Data.Shared;
using FluentValidation.Results;

namespace Core.Data.Shared.CustomValidators.Internals
{
    internal static class ModelValidationResultHelper
    {

        internal static IModelValidationResult InitiateResult(object model, ValidationResultType resultType, ValidationResultSeverity severity = ValidationResultSeverity.None)
        {
            // Guid.Empty stays for a null model or one without IGloballyUnique.
            var id = Guid.Empty;
            var gid = model as IGloballyUnique;
            if (gid != null)
            {
                id = gid.Id;
            }

            // The result starts invalid, and ModelType is null when model is null because GetType
            // is reached through ?.
            return new ModelValidationResult()
            {
                Id = id,
                ResultType = resultType,
                IsValid = false,
                ModelObject = model,
                ModelType = model?.GetType(),
                ResultSeverity = severity
            };
        }

        internal static IModelValidationResult<TModel> InitiateResult<TModel>(TModel model, ValidationResultType resultType, ValidationResultSeverity severity = ValidationResultSeverity.None)
        {
            var id = Guid.Empty;

            var gid = model as IGloballyUnique;
            if (gid != null)
            {
                id = gid.Id;
            }

            // Unlike the untyped form, IsValid is not assigned here, and the model goes into Model
            // rather than ModelObject.
            return new ModelValidationResult<TModel>()
            {
                Id = id,
                ResultType = resultType,
                Model = model,
                ModelType = model?.GetType(),
                ResultSeverity = severity
            };
        }
    }
}
