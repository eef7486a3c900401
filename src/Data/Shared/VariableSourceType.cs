using System.ComponentModel;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The source type of the variable
    /// 
    /// Variables can be set from two different sources:
    /// 
    /// The front end - We render the user's subscriber variables, and the admin's child campaign variables
    /// The back end - When sending the user an episode message  / button landing page.
    ///     In all cases, this subscriber processing service will get the existing variables, and overwrite them based
    ///     on the variable value, and the priority of the variable
    /// 
    /// The easiest way to test these variables, is calling the API from the front end, and verifying 
    /// the data was saved, then re-sending the episode.  
    /// 
    /// For updating variable values, this can be tested by creating a campaign episode before a variable is updated, and viewing the landing
    /// page after a variable is updated.  Using the network's tab while viewing the front end, you will see a POST to update the subscriber variable
    /// 
    /// For the back end functionality, this can be tested using the subscriber search, and then re-sending a message.  This 
    /// will return all subscriber variables this subscriber has.  Then, you can send a message, and view the subscriber search again.
    /// This will show all subscriber variables including the new ones that were sent to the subscriber.
    /// 
    /// Code location - SubscriberVariableProcessingHelper.cs.  If you are looking to add more types, look for this enum
    /// in the code to see in what order this is run
    /// </summary>
    public enum VariableSourceType : byte
    {
        /// <summary>
        /// Landing-page sources use 1 to 5 and the variable sources start at 50, so a new source
        /// goes in the matching range. The summary points to the helper that sets the processing
        /// order.
        /// </summary>
        [Description("Unknown")]                            Unknown = 0,
        [Description("Video Watched")]                      LandingPage_VideoWatched = 1,
        [Description("Page Viewed")]                        LandingPage_Viewed = 2,
        [Description("Link Clicked")]                       LandingPage_LinkClicked = 3,
        [Description("Image Clicked")]                      LandingPage_ImageClicked = 4,
        [Description("Form Submitted")]                     LandingPage_FormSubmitted = 5,
        /// <summary>
        /// Values 50 to 53 are the variable sources that are not landing-page events.
        /// </summary>
        [Description("Child Journey")]                      ChildCampaignVariable = 50,
        [Description("Customization")]                      CustomizationField = 51,
        [Description("Subscriber")]                         SubscriberVariable = 52,
        [Description("Output Only")]                        OutputOnly = 53
    }
}
