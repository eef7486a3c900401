using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Types of events we care about for logging a User's Behavior 
    /// 
    /// Description: This is the format of the messages data body in the service bus
    /// </summary>
    public enum UserBehaviorEventType : byte
    {
        /// <summary>
        /// Each value is stored as a byte in the service bus message body, so existing numbers must
        /// stay fixed. Values 5 and 6 record the unmasking of personal data.
        /// </summary>
        [Description("Unknown")]                                            Unknown                             = 0,
        [Description("User Login")]                                         UserLogin                           = 1,
        [Description("Portal Submission")]                                  PortalSubmit                        = 2,
        [Description("User Logout")]                                        UserLogout                          = 3,
        [Description("Requested the data set to view the Individual Recipient Report")]        IndividualRecipientReportRequest    = 4,
        [Description("Unmask Phone Number")]                                UnmaskPhoneNumber                   = 5,
        [Description("Unmask First Name")]                                  UnmaskFirstName                     = 6
    }
}
