/*
 * Display labels for applications and their content areas, exposed as get-only static properties
 * so callers cannot reassign them. Several labels share a name with an entry in
 * CommonApplicationIds, but nothing here links a label to an id, so any pairing is by matching
 * names only.
 */
namespace Evvovel.Core.Globals.Constants;

public static class CommonApplicationTags
{
    public static string General { get; } = "General";
    public static string ServiceFabric { get; } = "Service Fabric";
    public static string QuackPack { get; } = "Quack Pack";
    public static string KangarooKrates { get; } = "Kangaroo Krates";
    public static string Dashboard { get; } = "Dashboard";
    public static string RenderingTemplates { get; } = "Rendering Templates";
    public static string LandingPage { get; } = "Landing Page";
    public static string SignupForm { get; } = "Signup Form";
    public static string OptOutForm { get; } = "Opt Out Form";
    public static string InviteEmails { get; } = "Invite Emails";
    public static string UserInviteEmail { get; } = "User Invite Email";
    public static string PasswordResetEmail { get; } = "Password Reset Email";
    public static string LoginMethodChangedEmail { get; } = "Login Method Changed Email";
    public static string TELVIRIXMigrationEmail { get; } = "TELVIRIX Migration Email";
}
