using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// How strictly a timer is kept: soft or hard.
	/// </summary>
	public enum JourneyTimerHardness : byte
	{
		[Description("Soft")]
		Soft = 0,
		[Description("Hard")]
		Hard = 1
	}


	/// <summary>
	/// Byte-backed. The timer kinds are reminder, episode execution, opt-in reminder and other.
	/// </summary>
	public enum JourneyTimerType : byte
	{
		[Description("Unknown")]
		Unknown = 0,
		[Description("Episode Reminder")]
		JourneyEpisodeReminder = 1,
		[Description("Episode")]
		JourneyEpisodeExecute = 2,
		[Description("Opt In Reminder")]
		OptInReminder = 3,
		[Description("Other")]
		Other = 4
	}
}
