using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// The type of invite when sending a user invite request
    /// 
    /// Used in <see cref="Evvovel.Data.Security.UserInviteRequest.cs"/>
	/// </summary>
	public enum UserInviteType : byte
	{
		/// <summary>
		/// Stored as a byte; 0 marks an unknown invite type.
		/// </summary>
		[Description("Unknown")]                Unknown = 0,
		[Description("Invite")]                 Invite = 1,
		[Description("Reset Password")]         ResetPassword = 2,
		[Description("Login Method Changed")]   LoginMethodChanged = 3,
		[Description("TelvirixUserMigration")]       TelvirixUserMigration = 4
	}
}
