namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Version numbers with a meaning of their own.
    /// </summary>
    public static class VersionType
    {
        /// <summary>
        /// No version assigned.
        /// </summary>
        public const int None = 0;
    }

    /// <summary>
    /// Limits of country codes.
    /// </summary>
    public static class CountryCodeValidator
    {
        /// <summary>
        /// Fits both the two and the three letter ISO 3166 forms.
        /// </summary>
        public const int EvvovelCountryCodeMaxLength = 3;
    }
}
