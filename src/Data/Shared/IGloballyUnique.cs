/*
 * Gives a model a settable Guid Id; the data readers, writers, deleters and caches here require
 * it.
 */
using System;
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{
    public interface IGloballyUnique
    {
        Guid Id { get; set; }

    }
}
