/*
 * CSS media query strings for video breakpoints.
 */
namespace Evvovel.Core.Data.Shared
{
    public static class VideoMediaQueries
    {
        /// <summary>
        /// XSmall is a max-width query ending at 479px and the others are min-width, so a 1000px
        /// viewport matches Small, Medium and Large at once.
        /// </summary>
        public const string XSmall = "(max-width: 479px)";
        public const string Small = "(min-width: 480px)";
        public const string Medium = "(min-width: 768px)";
        public const string Large = "(min-width: 992px)";
        public const string XLarge = "(min-width: 1200px)";
        public const string Huge = "(min-width: 1900px)";
    }
}
