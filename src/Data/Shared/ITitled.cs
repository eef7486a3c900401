/*
 * Gives a model a settable Title string.
 */
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{
    public interface ITitled
    {

        string Title { get; set; }

    }
}
