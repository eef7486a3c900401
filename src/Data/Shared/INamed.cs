/*
 * Gives a model a settable Name string.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface INamed
    {

        string Name { get; set; }

    }
}
