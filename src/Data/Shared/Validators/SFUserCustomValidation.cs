/*
 * Reads role records through ValidationRunner's data reader, and runs the checks only if
 * CheckReader accepts that reader. A reader that implements IFilterableDataReader is queried with
 * a predicate for each check. Any other reader has all its roles loaded once into allRoles, which
 * are then searched in memory. A missing "General User" assignment is a failure, and an assigned
 * role id with no matching record is a warning. Exceptions become warnings, and a run with no
 * messages returns one valid Custom result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared.Validators;

/// <summary>
/// Checks that the user is assigned the store's "General User" role and that every role id assigned
/// to the user exists.
/// </summary>
public static class SFUserCustomValidation
{
    public static async Task<List<IModelValidationResult<SFUser>>> ValidateModel(SFUser model)
    {
        List<IModelValidationResult<SFUser>> results = new();
        if (model == null) return results;

        try
        {
            var roleReader = ValidationRunner.GetDataReader<RoleManagementRecord>();
            if (ValidationRunnerHelper.CheckReader<SFUser, RoleManagementRecord>(model, roleReader, results))
            {
                List<RoleManagementRecord> allRoles = new();
                // Only non-filterable readers load everything. For filterable readers allRoles
                // stays empty and is never searched.
                if (roleReader is not IFilterableDataReader<RoleManagementRecord>)
                    allRoles = (await roleReader.GetAllAsync()).ToList();

                bool generalUserRoleFound = false;
                // A role counts only if its Name equals "General User" exactly, which is
                // case-sensitive, and its Id is in AssignedRoles. A role with that name that is
                // not assigned does not count.
                if (roleReader is IFilterableDataReader<RoleManagementRecord> filterableDataReader)
                    generalUserRoleFound = (await filterableDataReader.GetFilteredAsync(m => string.Equals(m.Name, "General User") && model.AssignedRoles.Contains(m.Id))).Any();
                else
                    generalUserRoleFound = allRoles.Where(m => string.Equals(m.Name, "General User") && model.AssignedRoles.Contains(m.Id)).Any();
                // Because this is a failure rather than a warning, the user is reported invalid
                // and no valid placeholder is added.
                if (!generalUserRoleFound)
                    ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"General user role has not been assigned to this user.");

                // Ids are checked one by one, so with a filterable reader this runs one query per
                // id. A missing id listed twice produces two identical warnings.
                foreach (var roleId in model.AssignedRoles)
                {
                    if (roleReader is IFilterableDataReader<RoleManagementRecord> reader)
                    {
                        // An empty query result means the id references no existing role.
                        if (!(await reader.GetFilteredAsync(m => m.Id == roleId)).Any())
                            ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Role with RoleId: {roleId} is not found as an existing role. This is a bad reference");
                    }
                    else if (!allRoles.Where(m => m.Id == roleId).Any())
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Role with RoleId: {roleId} is not found as an existing role. This is a bad reference");
                }
            }
        }
        catch (Exception e)
        {
            // Messages recorded before the exception are kept alongside this warning.
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }

        // The valid placeholder appears only when the role checks added nothing.
        if (!results.Any())
        {
            var result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }

        return results;
    }
}
