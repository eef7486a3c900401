/*
 * Gives a model a settable integer Version.
 */
using System;

namespace Evvovel.Core.Data.Shared
{
    public interface IVersionable
    {

        int Version
        {
            get; set;
        }
    }

}
