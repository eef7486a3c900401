/*
 * Byte-backed enum of video resolutions, numbered 1 to 6 from largest to smallest, with no zero
 * member.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum VideoSize : byte
    {
        a_1920x1080 = 1,
        b_1280x720 = 2,
        c_960x540 = 3,
        d_640x360 = 4,
        e_480x270 = 5,
        f_320x180 = 6
    }
}
