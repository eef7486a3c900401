/*
 * Plain holder for a template's name, type name and description, filled by
 * GetEpisodeTemplateDisplayInfo.
 */
namespace Evvovel.Core.Data.Shared
{
    public class EpisodeTemplateDisplayInfo : INamed, IDescribed
    {
        public string Name { get; set; }
        public string TemplateTypeName { get; set; }
        public string Description { get; set; }
    }
}
