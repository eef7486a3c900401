/*
 * Walks a business entity's parent chain to build two combined results: its inherited
 * customization data and the campaign variables visible from it. Overloads that take an
 * IDataReader fall back to the registered BusinessEntity reader through GetReader, then pass its
 * GetAsync on as a Guid-to-entity lookup function. Customization is gathered in a loop that starts
 * at the given entity and moves upward. Campaign variables are gathered by recursing up to the top
 * ancestor first and merging on the way back down, so each entity is merged after all of its
 * ancestors.
 */
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Data.Shared.Extensions;
using Evvovel.Core.Globals.Constants;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Helpers
{
    public static class BusinessEntityHierarchyHelper
    {
        #region Public Methods
        /// <summary>
        /// If the lookup returns null for this id, the entity overload returns an empty
        /// EntityInheritableData.
        /// </summary>
        public static async Task<EntityInheritableData> GetInheritedDataFromHierarchy(Guid businessEntityId, IDataReader<BusinessEntity> entityReader = null)
        {
            entityReader = entityReader ?? GetReader();

            return await GetInheritedDataFromHierarchy(await entityReader.GetAsync(businessEntityId), entityReader);
        }

        public static async Task<EntityInheritableData> GetInheritedDataFromHierarchy(BusinessEntity entity, IDataReader<BusinessEntity> entityReader = null)
        {
            entityReader = entityReader ?? GetReader();

            return await GetInheritedDataFromHierarchy(entity, entityReader.GetAsync);
        }

        public static async Task<EntityInheritableData> GetInheritedDataFromHierarchy(Guid businessEntityId, Func<Guid, Task<BusinessEntity>> entityReader)
        {
            return await GetInheritedDataFromHierarchy(await entityReader(businessEntityId), entityReader);
        }

        public static async Task<EntityInheritableData> GetInheritedDataFromHierarchy(BusinessEntity entity, Func<Guid, Task<BusinessEntity>> entityReader)
        {
            // The result starts empty, so a null entity yields a default instance rather than
            // null.
            EntityInheritableData retVal = new EntityInheritableData();

            if (entity != null)
            {
                BusinessEntity currentEntity = entity;

                // Each pass folds in the current entity's InheritableData and then looks up its
                // Parent, stopping once the lookup returns null. For example, with entity C whose
                // parent is B, and B's parent lookup returning null, InheritCustomization runs for
                // C first and then for B.
                do
                {
                    retVal.InheritCustomization(currentEntity.InheritableData);
                    currentEntity = await entityReader(currentEntity.Parent);
                } while (currentEntity != null);
            }

            return retVal;
        }

        public static Task<List<ICampaignVariable>> GetHierarchyCampaignVariables(Guid entityId,
                                                                      IDataReader<BusinessEntity> entityReader = null,
                                                                      IDataReader<PredefinedFieldRecord> predefinedFieldReader = null)
        {
            // Falls back to the registered reader, which throws if none has been registered.
            entityReader = entityReader ?? GetReader();

            return GetHierarchyCampaignVariables(entityId, entityReader.GetAsync);
        }

        public static Task<List<ICampaignVariable>> GetHierarchyCampaignVariables(Guid entityId, Func<Guid, Task<BusinessEntity>> entityReader)
        {
            return GetHierarchyCampaignVariablesImplementation(entityId, entityReader, null);
        }

        /// <summary>
        /// Recursion stops at RootGuid, at Guid.Empty, or when a lookup returns null, so the
        /// topmost found ancestor merges first. For C under B under A, where A's parent is
        /// RootGuid, the merge order is A, then B, then C. Each level merges its own
        /// CampaignVariables and then its derived inheritable variables, both labelled with that
        /// entity's id and title.
        /// </summary>
        private static async Task<List<ICampaignVariable>> GetHierarchyCampaignVariablesImplementation(Guid entityId, Func<Guid, Task<BusinessEntity>> entityReader, List<ICampaignVariable> variables = null)
        {
            variables = variables ?? new List<ICampaignVariable>();

            if (entityId != General.RootGuid && entityId != Guid.Empty)
            {
                BusinessEntity businessEntity = await entityReader(entityId);

                if (businessEntity != null)
                {
                    variables = await GetHierarchyCampaignVariablesImplementation(businessEntity.Parent, entityReader, variables);

                    if (variables != null)
                    {
                        CampaignVariableHelper.MergeCampaignVariables(variables, businessEntity.CampaignVariables.Clone(), $"Business Entity: {businessEntity.Id} : {businessEntity.Title}");

                        // Derived variables are merged after the entity's own stored variables, so
                        // at each level they are applied second.
                        List<ICampaignVariable> inheritableVariables = await GetInheritableVariables(businessEntity);

                        CampaignVariableHelper.MergeCampaignVariables(variables, inheritableVariables, $"Business Entity: {businessEntity.Id} : {businessEntity.Title}");
                    }
                }
            }

            // Guarantees a non-null list even when no entity in the chain is found.
            return variables ?? new List<ICampaignVariable>();
        }

        #endregion

        #region Private Methods

        private static IDataReader<BusinessEntity> GetReader()
        {
            // Uses whatever reader is registered through DataReaders; a missing registration is
            // turned into an explicit InvalidOperationException.
            IDataReader<BusinessEntity> entityReader = DataReaders.GetDataReader<BusinessEntity>();

            if (entityReader == null)
            {
                throw new InvalidOperationException("A data reader for BusinessEntity must be defined by using DataReaders.RegisterDataReader before this method can be used.");
            }

            return entityReader;
        }

        /// <summary>
        /// Title and PrivacyPolicyUrl come from the entity itself, and the remaining fields from
        /// InheritableData. When InheritableData is null, those fields pass null and are skipped.
        /// </summary>
        internal static async Task<List<ICampaignVariable>> GetInheritableVariables(BusinessEntity entity)
        {
            List<ICampaignVariable> variables = new List<ICampaignVariable>();

            await AddVariableIfNotDefault(variables, "Business Entity Name", entity.Title);
            await AddVariableIfNotDefault(variables, "Brand Name", entity.InheritableData?.BrandName);
            await AddVariableIfNotDefault(variables, "Button Color", entity.InheritableData?.ButtonColor);
            await AddVariableIfNotDefault(variables, "Button Text Color", entity.InheritableData?.ButtonTextColor);
            await AddVariableIfNotDefault(variables, "Footer Copyright Info", entity.InheritableData?.Copyright);
            await AddVariableIfNotDefault(variables, "Footer Color", entity.InheritableData?.FooterColor);
            await AddVariableIfNotDefault(variables, "Footer Link Color", entity.InheritableData?.FooterLinkColor);
            await AddVariableIfNotDefault(variables, "Header Color", entity.InheritableData?.HeaderColor);
            await AddVariableIfNotDefault(variables, "Header Logo", entity.InheritableData?.HeaderLogoId);
            await AddVariableIfNotDefault(variables, "Messaging Sender Id", entity.InheritableData?.MessagingSenderAlphaCode);
            await AddVariableIfNotDefault(variables, "Entity Privacy Policy Url", entity.PrivacyPolicyUrl);
            await AddVariableIfNotDefault(variables, "Video Background Color", entity.InheritableData?.VideoBackgroundColor);
            await AddVariableIfNotDefault(variables, "Entity Website", entity.InheritableData?.Website);

            // Adds one Footer Link List variable per localization, tagged with that localization's
            // language code. A missing list is treated as empty.
            foreach (EntityLocalizedInheritableData localization in (entity.InheritableData?.LocalizedCustomization ?? new List<EntityLocalizedInheritableData>()))
            {
                await AddVariableIfNotDefault(variables, "Footer Link List", localization.FooterLinks, localization.Localization);
            }

            return variables;
        }

        /// <summary>
        /// Null values are skipped without a field lookup. Otherwise the predefined field record
        /// for the name is fetched, and a BusinessEntity-scoped variable is added only when the
        /// value differs from that record's default. The dynamic casts pick the IsDefault and
        /// CreateVariable overloads from the value's runtime type.
        /// </summary>
        internal static async Task AddVariableIfNotDefault(List<ICampaignVariable> variables, string name, object value, LocalizationLanguageCode languageCode = LocalizationLanguageCode.Unknown)
        {
            if (value != null)
            {
                PredefinedFieldRecord predefinedFieldRecord = await PredefinedFieldRecordHelper.GetByNameAsync(name);

                if (!PredefinedFieldRecordHelper.IsDefault(predefinedFieldRecord, (dynamic)value))
                {
                    variables.Add(PredefinedFieldRecordHelper.CreateVariable(predefinedFieldRecord, VariableScopes.BusinessEntity, (dynamic)value, language: languageCode));
                }
            }
        }

        #endregion
    }
}
