using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// Stored as a single serialized value through EvvovelTimerRecord's backing string, not as
	/// separate columns.
	/// </summary>
	[DataContract]
	[EvvovelEFDataType]
	public class TimerDays
	{
		[DataMember]
		public bool Monday { get; set; }

		[DataMember]
		public bool Tuesday { get; set; }

		[DataMember]
		public bool Wednesday { get; set; }

		[DataMember] 
		public bool Thursday { get; set; }

		[DataMember] 
		public bool Friday { get; set; }

		[DataMember] 
		public bool Saturday { get; set; }

		[DataMember] 
		public bool Sunday { get; set; }

		/// <summary>
		/// All days default to false; the timer validator rejects a record until at least one day
		/// is set.
		/// </summary>
		public TimerDays()
		{
		}
	}
}
