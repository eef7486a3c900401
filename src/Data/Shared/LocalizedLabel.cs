namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Class to hold the label, description and localization code for items in Push Portal
    /// </summary>
    public class LocalizedLabel : ILocalizable, IDescribed
    {
        /// <summary>
        /// The Localization Code to use for the label/description
        /// </summary>
        public LocalizationLanguageCode Localization { get; set; }

        /// <summary>
        /// The label for the localization
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The description for the localization
        /// </summary>
        public string Description { get; set; }
    }
}
