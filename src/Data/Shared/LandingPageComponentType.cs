/*
 * Byte-backed landing page component kinds with explicit numbers; the gaps leave 4, 8 to 19 and 23
 * without members, and renumbering existing kinds would change the meaning of stored bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum LandingPageComponentType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Paragraph")]
        LandingPage_Component_Paragraph = 1,
        [Description("Heading")]
        LandingPage_Component_Heading = 2,
        [Description("Video")]
        LandingPage_Component_Video = 3,
        [Description("Button")]
        LandingPage_Component_Button = 5,
        [Description("Contact Info")]
        LandingPage_Component_Contact_Info = 6,
        [Description("V-Card")]
        LandingPage_Component_VCard = 7,
        /// <summary>
        /// Values from 20 on cover header, footer, file list, episode numbering, binge navigation
        /// and call to action.
        /// </summary>
        [Description("Header")]
        LandingPage_Component_Header = 20,
        [Description("Footer")]
        LandingPage_Component_Footer = 21,
        [Description("File List")]
        LandingPage_Component_FileList = 22,
        [Description("Episode Numbering")]
        LandingPage_Component_EpisodeNumbering = 24,
        [Description("Binge Navigation")]
        LandingPage_Component_EpisodeBingeNavigation = 25,
        [Description("Call to Action")]
        LandingPage_Component_CallToActionStatement = 26
    }
}
