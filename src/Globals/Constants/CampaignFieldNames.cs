/*
 * String constants naming campaign fields as spaced text; the JourneyKeyword value says Journey
 * while the class name says Campaign.
 */
namespace Evvovel.Core.Globals.Constants
{
	public static class CampaignFieldNames
	{
		public const string CampaignLogicInteger = "Campaign Logic Integer";
		public const string Employee = "Employee";
		public const string EpisodeVideoCompleted = "Episode Video Completed";
		public const string EpisodeComplete = "Episode Complete";
		public const string CustomVideo = "Custom Video";
		public const string JourneyKeyword = "Journey Keyword";
	}
}
