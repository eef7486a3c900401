/*
 * Byte-backed enum of transformation matrix scopes, with descriptions as display text.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Defines the different types of Transformation Matrices
    /// </summary>
    public enum TransformationMatrixType : byte
    {
        /// <summary>
        /// System is zero, so an unset value of this enum reads as System, not as an unknown.
        /// </summary>
        [Description("A System defined transformation")]                    System = 0,
        [Description("A Global transformation that is useful across all entities")] Global = 1,
        [Description("A transformation that is specific to a certain Business Entity")] BusinessEntitySpecific = 2,
    }
}
