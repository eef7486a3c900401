/*
 * Byte-backed media categories; member names differ from labels, EvvovelProductionVideo shown as
 * Video and EvvovelImage as Image.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum MediaCategory : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Video")]
        EvvovelProductionVideo = 1,
        [Description("Image")]
        EvvovelImage = 2,
    }
}
