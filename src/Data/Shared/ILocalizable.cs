/*
 * Gives a model a settable localization language code.
 */
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{



    public interface ILocalizable
    {
        LocalizationLanguageCode Localization { get; set; }
    }
}
