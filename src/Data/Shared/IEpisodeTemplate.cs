/*
 * Contract for an episode template: a named, described item with a Guid id, a type name, a
 * read-only TemplateType, an enabled flag, the id of its episode group and extra required campaign
 * variables. GetEpisodeTemplateDisplayInfo returns its display data.
 */
using Core.Data.Shared.Journey.JourneyBuilder.EpisodeTemplates.Enums;
using System;
using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared
{
    public interface IEpisodeTemplate : INamed, IDescribed
    {
        EpisodeTemplateDisplayInfo GetEpisodeTemplateDisplayInfo();
        Guid Id { get; set; }
        string TemplateTypeName { get; set; }
        /// <summary>
        /// sub-types can override this (EpisodeTemplateType)typeof ({subType}).Name;
        /// </summary>
        EpisodeTemplateType TemplateType { get; }

        bool IsEnabled { get; set; }
        [EvvovelIdReference(typeof(JourneyEpisodeGroupEF), allowDefaultId: true)]
        Guid JourneyEpisodeGroupId { get; set; }

        List<ICampaignVariable> CustomRequiredVariables { get; set; }
    }
}
