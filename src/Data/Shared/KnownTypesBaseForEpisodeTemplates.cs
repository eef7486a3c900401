using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Supplemental Data Model list for objects previously within KnownTypesBase
/// </summary>
[KnownType(typeof(EpisodeTemplateBase))]
[KnownType(typeof(JourneyEpisodeTemplate_Video))]
[KnownType(typeof(JourneyEpisodeTemplate_Video_Localization))]
[DataContract]
public class KnownTypesBaseForEpisodeTemplates : TablePrerequisite
{

}
