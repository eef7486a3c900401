using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// Object representing a series of tests, one for each class/function/feature/etc.
	/// We keep a master record of when we start testing
	/// </summary>
	[DataContract]
	public class TestRun : IExtensibleDataObject
	{
		private ExtensionDataObject _extensionData;
		public virtual ExtensionDataObject ExtensionData
		{
			get { return _extensionData; }
			set { _extensionData = value; }
		}

		[DataMember]
		public string Environment { get; set; }

		[DataMember]
		public Guid TestRunId { get; set; }

		[DataMember]
		public DateTime DateTime { get; set; }

		[DataMember]
		public ETestRunType Type { get; set; }

		/// <summary>
		/// List of TestResults for all the tests that were run
		/// </summary>
		[DataMember]
		public List<TestResult> Results { get; set; }

		/// <summary>
		/// New runs default to Automatic with a UTC start time and an empty Results list, so
		/// results can be added without a null check.
		/// </summary>
		public TestRun()
		{
			Results = new List<TestResult>();
			Type = ETestRunType.Automatic;
			DateTime = DateTime.UtcNow;
			TestRunId = Guid.NewGuid();
		}
	}
}
