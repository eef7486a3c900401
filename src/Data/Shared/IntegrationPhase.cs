/*
 * Byte-backed integration stages, entry point service at 1 and matrix processing at 2; per its
 * Description, Unknown at zero should never occur.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationPhase : byte
    {
        [Description(@"There should never be a phase with this value")]
        Unknown = 0,
        [Description(@"At the entry point of an integration")]
        EntryPointService = 1,
        [Description(@"At the matrix processing phase")]
        MatrixProcessing = 2,
    }
}
