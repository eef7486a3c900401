/*
 * String constants naming subscriber fields as spaced, title-cased text.
 */
namespace Evvovel.Core.Globals.Constants
{
	public static class SubscriberFieldNames
	{
		public const string SubscriberFirstName = "Subscriber First Name";
		public const string SubscriberLastName = "Subscriber Last Name";
		public const string SubscriberEmailAddress = "Subscriber Email Address";
		public const string SubscriberDoctorName = "Subscriber Doctor Name";
		public const string SubscriberPracticeName = "Subscriber Practice Name";
		public const string SubscriberPracticePhoneNumber = "Subscriber Practice Phone Number";

		/// <summary>
		/// LandingPageUrl and OptOutUrl, set apart by a blank line, lack the Subscriber prefix the
		/// other values carry.
		/// </summary>
		public const string LandingPageUrl = "Landing Page Url";
		public const string OptOutUrl = "Opt Out Url";
	}
}
