/*
 * Outcome of one named test, linked to its run by TestRunId; TestRun collects these in Results.
 * The public constructor starts each result as failed, with an empty Result string.
 */
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	public class TestResult : IExtensibleDataObject
	{
		/// <summary>
		/// Holds data members this contract does not know, so they survive a DataContractSerializer
		/// round trip.
		/// </summary>
		private ExtensionDataObject _extensionData;
		public virtual ExtensionDataObject ExtensionData
		{
			get { return _extensionData; }
			set { _extensionData = value; }
		}

		[DataMember]
		public Guid TestResultId { get; set; }

		[DataMember]
		public Guid TestRunId { get; set; }

		[DataMember]
		public DateTime DateTime { get; set; }

		[DataMember]
		public string ObjectName { get; set; }

		[DataMember]
		public TestService_TestType Type { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public bool Success { get; set; }

		[DataMember]
		public string Result { get; set; }

		private TestResult()
		{
		}

		public TestResult(Guid testRunId, string objectName, string name, TestService_TestType type)
		{
			TestResultId = Guid.NewGuid();
			Name = name;
			Result = "";
			Type = type;
			Success = false;
			ObjectName = objectName;
			// UTC time at construction, not at test completion.
			DateTime = DateTime.UtcNow;
			TestRunId = testRunId;
		}
	}
}
