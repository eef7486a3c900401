using System;
using Evvovel.Core.Data.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// This type holds the set of customization information that is inherited from the parent entity
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class EntityInheritableData
    {
        /// <summary>
        /// The button color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ButtonColor { get; set; }

        /// <summary>
        /// The button text color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ButtonTextColor { get; set; }

        /// <summary>
        /// The footer color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string FooterColor { get; set; }

        /// <summary>
        /// The footer link color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string FooterLinkColor { get; set; }

        /// <summary>
        /// The header color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string HeaderColor { get; set; }

        /// <summary>
        /// The video background color
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string VideoBackgroundColor { get; set; }

        /// <summary>
        /// The name of the account as shown to the users
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string BrandName { get; set; }

        /// <summary>
        /// The copyright string to show to users
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Copyright { get; set; }

        /// <summary>
        /// The id of the actual image to use as the logo in the header
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [EvvovelIdReference(typeof(ImageLibraryRecord))]
        public Guid HeaderLogoId { get; set; }

        /// <summary>
        /// The default alpha sender to use if one is not specified for a communication.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string MessagingSenderAlphaCode { get; set; }

        /// <summary>
        /// Gets or sets the customer's web site.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Website { get; set; }

        /// <summary>
        /// Localized customization.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<EntityLocalizedInheritableData> LocalizedCustomization { get; set; }

        /// <summary>
        /// The default localization
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public LocalizationLanguageCode DefaultLocalization { get; set; }

        /// <summary>
        /// Gets or sets the supported connection type.
        /// </summary>
        [DataMember]
        public List<Auth0ConnectionType> SupportedConnectionTypes { get; set; } = new();

        /// <summary>
        /// Inherits the customization.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public void InheritCustomization(EntityInheritableData parent)
        {
            // Null-coalescing keeps any value the child already set, so only unset fields take the
            // parent's value; an empty string counts as set and blocks inheritance.
            this.ButtonColor = this.ButtonColor ?? parent?.ButtonColor;
            this.ButtonTextColor = this.ButtonTextColor ?? parent?.ButtonTextColor;
            this.FooterColor = this.FooterColor ?? parent?.FooterColor;
            this.FooterLinkColor = this.FooterLinkColor ?? parent?.FooterLinkColor;
            this.HeaderColor = this.HeaderColor ?? parent?.HeaderColor;
            this.VideoBackgroundColor = this.VideoBackgroundColor ?? parent?.VideoBackgroundColor;
            this.BrandName = this.BrandName ?? parent?.BrandName;
            this.Copyright = this.Copyright ?? parent?.Copyright;
            this.MessagingSenderAlphaCode = this.MessagingSenderAlphaCode ?? parent?.MessagingSenderAlphaCode;
            this.Website = this.Website ?? parent?.Website;

            // Guid and enum fields cannot be null, so their default value stands for "unset"; a
            // child can never explicitly choose the default to override a parent.
            if (this.HeaderLogoId == default(Guid) && parent != null)
            {
                this.HeaderLogoId = parent.HeaderLogoId;
            }

            if (this.DefaultLocalization == default(LocalizationLanguageCode) && parent != null)
            {
                this.DefaultLocalization = parent.DefaultLocalization;
            }

            // An empty list counts as unset here, unlike the string fields; the parent's list is
            // cloned so later edits to the child do not change the parent.
            if (!this.SupportedConnectionTypes.Any() && parent != null)
            {
                this.SupportedConnectionTypes = parent.SupportedConnectionTypes.Clone();
            }

            // A null parent, or one with no localized data, leaves the child's localized data
            // untouched.
            if (parent?.LocalizedCustomization != null)
            {
                if (this.LocalizedCustomization == null)
                {
                    // The whole parent list is cloned so the child owns its own copies.
                    this.LocalizedCustomization = parent.LocalizedCustomization.Clone();
                }
                else
                {
                    foreach (EntityLocalizedInheritableData parentLocalized in parent.LocalizedCustomization)
                    {
                        // Entries are matched by Localization; if the child holds duplicates for
                        // one language, only the first receives inherited values.
                        EntityLocalizedInheritableData childLocalized = this.LocalizedCustomization.FirstOrDefault(m => m.Localization == parentLocalized.Localization);

                        if (childLocalized == null)
                        {
                            // Parent-only localizations are added as clones so the child never
                            // shares them with the parent.
                            this.LocalizedCustomization.Add(parentLocalized.Clone());
                        }
                        else
                        {
                            childLocalized.InheritCustomization(parentLocalized);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This type holds the set of inheritable information that is localized
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class EntityLocalizedInheritableData
    {
        /// <summary>
        /// The localization
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public LocalizationLanguageCode Localization { get; set; }

        /// <summary>
        /// The footer links
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<Link> FooterLinks { get; set; }

        /// <summary>
        /// Inherits the customization.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public void InheritCustomization(EntityLocalizedInheritableData parent)
        {
            // The list is taken whole, not merged link by link: a child with any footer list, even
            // an empty one, keeps its own. The parent's list reference is shared, not copied.
            this.FooterLinks = this.FooterLinks ?? parent?.FooterLinks;
        }
    }
}
