using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Defines the different definitions of Push Portal Types
    /// </summary>
    public enum PushPortalType : byte
    {
        [Description("Unknown") ] 
        Unknown = 0,

        [Description("Integration") ] 
        Integration = 1,

        /// <summary>
        /// The description "Web Form" differs from the member name, so text shown to users comes
        /// from the description.
        /// </summary>
        [Description("Web Form")]     
        RecipientSignupForm = 2,

        [Description("Push Portal")]  
        PushPortal = 3,
    }
}
