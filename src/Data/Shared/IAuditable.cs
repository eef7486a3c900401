/*
 * Marks a model with who created it and when.
 */
using System;

namespace Evvovel.Core.Data.Shared
{
    public interface IAuditable
    {
        Guid CreatedBy { get; set; }
        DateTime Created { get; set; }
    }
}
