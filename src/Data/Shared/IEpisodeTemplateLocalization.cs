/*
 * Per-language copy for an episode template: the language code, text and reminder message copy,
 * and a list of button links.
 */
using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared
{
    public interface IEpisodeTemplateLocalization
    {
        LocalizationLanguageCode Language { get; set; }
        string TextMessageCopy { get; set; }
        string ReminderMessageCopy { get; set; }

        List<Link> ButtonList { get; set; }
    }

}
