/*
 * Gives a model a settable Description string.
 */
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{
    public interface IDescribed
    {

        string Description { get; set; }

    }
}
