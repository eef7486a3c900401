/*
 * Holds two parallel tables of role constants: CommonRoleIds gives each role a fixed GUID and
 * CommonRoleNames gives its text name. The two tables pair up only by identical property names; no
 * code maps one to the other. Not every id has a name: the Module_ entries, EngagementWebForm and
 * WorkflowsViewer exist only as ids. All values are get-only static properties, initialised once
 * when each class is first used.
 */
namespace Evvovel.Core.Globals.Constants
{
    public class CommonRoleIds
    {
        public static Guid GeneralUser { get; } = Guid.Parse("ad525eb9-447b-416f-b8fc-08dbbae92438");
        public static Guid EvvovelSuperAdmin { get; } = Guid.Parse("8bbb8737-c154-4a14-ddbc-08dbbae85d65");

        /// <summary>
        /// These module ids have no entries in CommonRoleNames, so a name lookup by the same
        /// property name is not possible for them.
        /// </summary>
        public static Guid Module_Administration { get; } = Guid.Parse("aa8fdb8d-9014-41cc-ab63-4a819607027a");
        public static Guid Module_Analytics { get; } = Guid.Parse("d450872e-5e4c-4f57-9b6f-aedccae053f4");
        public static Guid Module_Community { get; } = Guid.Parse("a9624669-1c48-4595-8e8a-44aa8d865e48");
        public static Guid Module_Engagement { get; } = Guid.Parse("6d63c27d-f138-4b6d-bbd4-759eef636842");
        public static Guid Module_Training { get; } = Guid.Parse("d35c1a16-a6b9-4ee5-8e28-2093023e6aab");

        /// <summary>
        /// OfficeUser roles use plain spaced words for their names, unlike the colon-prefixed
        /// scheme used further down.
        /// </summary>
        public static Guid OfficeUserReports { get; } = Guid.Parse("12203edc-a0e4-432a-b8fd-08dbbae92438");
        public static Guid OfficeUserAdmin { get; } = Guid.Parse("9d1b1476-f3dd-45bc-ddbe-08dbbae85d65");
        public static Guid OfficeUserPatientStarts { get; } = Guid.Parse("cdfdea68-545f-4043-ddbf-08dbbae85d65");

        public static Guid EngagementPortal { get; } = Guid.Parse("5aa408ad-9471-4cca-adb5-0b9dd1da99dd");
        public static Guid EngagementReports { get; } = Guid.Parse("e495ab61-fdc0-40a9-98b0-833e1a2ad14e");
        public static Guid EngagementJourneyReports { get; } = Guid.Parse("ef5cf524-c877-4ca7-927c-288de5d4af30");
        public static Guid EngagementRecipientReports { get; } = Guid.Parse("beb2c716-a4d7-4784-ada8-eb413aae3735");
        public static Guid EngagementWebForm { get; } = Guid.Parse("5f81e1ff-2fb1-4411-99a2-6a3bcd1e2a20");

        public static Guid WorkflowsViewer { get; } = Guid.Parse("31195cb8-5ff1-48c2-8c2d-7eda92beee16");

        public static Guid UnmaskRecipientPII { get; } = Guid.Parse("ff0b747a-db4c-43b2-811f-f274e6670473");

        public static Guid BaseFunctionalityViewUsers { get; } = Guid.Parse("615a3407-76e5-427d-aa45-279a75b195ce");
        public static Guid BaseFunctionalityManageUsers { get; } = Guid.Parse("7df524d1-46d0-44c1-a9e4-fe53d832f12e");

        public static Guid UserTypeAccountOwner { get; } = Guid.Parse("930e22ae-e5ad-4657-81f8-e35fef910ae6");
        public static Guid UserTypeAccountAdmin { get; } = Guid.Parse("7d31d9d5-fcd9-4675-a411-9697a681826d");
        public static Guid UserTypePracticeAdmin { get; } = Guid.Parse("93afc395-acd5-4aff-8fa0-1c05450597ae");
        public static Guid UserTypeTeamMember { get; } = Guid.Parse("479f7a41-0799-4854-90c5-5c844cdd34fe");
    }

    /// <summary>
    /// Names follow a "Category:Role" pattern, with prefixes UI-Module, Elevated,
    /// Base-Functionality and User-Type, apart from the first five, which are plain phrases.
    /// </summary>
    public class CommonRoleNames
    {
        public static string GeneralUser { get; } = "General User";
        public static string EvvovelSuperAdmin { get; } = "Evvovel Super Admin";

        public static string OfficeUserReports { get; } = "Office User Reports";
        public static string OfficeUserAdmin { get; } = "Office User Admin";
        public static string OfficeUserPatientStarts { get; } = "Office User Patient Starts";

        public static string EngagementPortal { get; } = "UI-Module:Engagement-Portal";
        public static string EngagementReports { get; } = "UI-Module:Engagement-Reports";
        public static string EngagementJourneyReports { get; } = "UI-Module:Engagement-Reports-Journey";
        public static string EngagementRecipientReports { get; } = "UI-Module:Engagement-Reports-Recipient";

        /// <summary>
        /// The Elevated prefix sets this role apart from the UI-Module and Base-Functionality
        /// groups; it pairs with the UnmaskRecipientPII id above.
        /// </summary>
        public static string UnmaskRecipientPII { get; } = "Elevated:UnmaskRecipientPII";

        public static string BaseFunctionalityViewUsers { get; } = "Base-Functionality:ViewUsers";
        public static string BaseFunctionalityManageUsers { get; } = "Base-Functionality:ManageUsers";

        /// <summary>
        /// The four User-Type names pair with the UserType ids in CommonRoleIds by property name.
        /// </summary>
        public static string UserTypeAccountOwner { get; } = "User-Type:AccountOwner";
        public static string UserTypeAccountAdmin { get; } = "User-Type:AccountAdmin";
        public static string UserTypePracticeAdmin { get; } = "User-Type:PracticeAdmin";
        public static string UserTypeTeamMember { get; } = "User-Type:TeamMember";
    }
}
