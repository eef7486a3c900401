/*
 * Episode template with a reminder message flag and a video selection string.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface IVideoEpisodeTemplate : IEpisodeTemplate, INamed, IDescribed
    {
         bool HasReminderMessage { get; set; }
         string VideoSelection { get; set; }
    }
}
