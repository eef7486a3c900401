/*
 * Obsolete send types; the same names as JourneyEntryMethod carry other numbers, so SMSless is 4
 * here but 5 there.
 */
using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
	[Obsolete]
	public enum JourneySendType : byte
	{
		[Description("Unknown")]
		Unknown = 0,
		[Description("Integration")]
		Integration = 1,
		[Description("Web Form")]
		RecipientSignupForm = 2,
		[Description("Push Portal")]
		PushPortal = 3,
		[Description("SMSless Journey")]
		SMSless = 4,
	}
}
