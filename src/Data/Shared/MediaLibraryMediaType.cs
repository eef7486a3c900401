/*
 * Byte-backed media file types grouped by number: video at 1, images 10 to 13, documents and
 * spreadsheets 20 to 23, then mp4 at 24.
 */
using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum MediaLibraryMediaType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("MOV")]
        MOV = 1,
        [Description("JPG")]
        jpg = 10,
        [Description("PNG")]
        png = 12,
        [Description("SVG")]
        svg = 13,
        [Description("PDF")]
        pdf = 20,
        [Description("Excel")]
        excel = 21,
        [Description("XLS")]
        xls = 23,

        [Description("MP4")]
        mp4 = 24,
        /// <summary>
        /// Lowercase mov is a separate value, 25, from MOV at 1; the Obsolete message directs
        /// callers to MOV.
        /// </summary>
        [Obsolete("Use the existing MOV value")]
        [Description("mov")]
        mov = 25
    }
}
