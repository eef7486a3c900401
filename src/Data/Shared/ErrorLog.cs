using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Data model for error log records
/// </summary>
[DataContract]
[Validator(typeof(ErrorLogValidator))]
[EvvovelEFDataType]
public class ErrorLog : TablePrerequisite
{
    /// <summary>
    /// The stored exception.
    /// </summary>
    private System.Exception _OriginalError = null;

    /// <summary>
    /// Gets or sets the version of the action that caused this error.
    /// </summary>
    /// <value>
    /// The version of the action that caused this error.
    /// </value>
    [DataMember]
    public string SFVersion { get; set; }

    /// <summary>
    /// Gets or sets the error title.
    /// </summary>
    /// <value>
    /// The error title.
    /// </value>
    [DataMember]
    public string OurErrorTitle { get; set; }

    /// <summary>
    /// BPM Node Name
    /// </summary>
    [DataMember]
    public string NodeName { get; set; }

    /// <summary>
    /// Gets or sets the error level.
    /// </summary>
    /// <value>
    /// The error level.
    /// </value>
    [DataMember]
    public LogLevel Level { get; set; } = LogLevel.Error;

    /// <summary>
    /// Gets or sets the name of the executing method.
    /// </summary>
    /// <value>
    /// The name of the executing method.
    /// </value>
    [DataMember]
    public string MethodName { get; set; }

    /// <summary>
    /// Gets or sets the name of the executing class.
    /// </summary>
    /// <value>
    /// The name of the executing class.
    /// </value>
    [DataMember]
    public string ClassName { get; set; }

    /// <summary>
    /// AvailableVariables is persisted through this private string by EFBackingMember; the
    /// dictionary property is the one callers set.
    /// </summary>
    private string _storedAvailableVariables { get; set; }

    /// <summary>
    /// Gets or sets the available variables.
    /// </summary>
    /// <value>
    /// The available variables.
    /// </value>
    [DataMember]
    [EFBackingMember(nameof(_storedAvailableVariables))]
    public Dictionary<string, string> AvailableVariables { get; set; }

    /// <summary>
    /// Serialized version of exception infomation.
    /// </summary>
    [DataMember]
    public string OriginalErrorString { get; set; }

    /// <summary>
    /// Gets or sets the original error.
    /// </summary>
    /// <value>
    /// The original error.
    /// </value>
    [NotDataMember]
    public System.Exception OriginalError
    {
        get
        {
            return _OriginalError;
        }
        set
        {
            // Assigning null throws NullReferenceException from ToString before the field changes;
            // the string is taken at assignment, so later changes to the exception do not reach
            // it.
            OriginalErrorString = value.ToString();
            // Only OriginalErrorString is a data member, so after deserialization OriginalError is
            // null while the string survives.
            _OriginalError = value;
        }
    }

    /// <summary>
    /// Gets or sets the service that named this error.
    /// </summary>
    /// <value>
    /// The service.
    /// </value>
    [DataMember]
    public string Service { get; set; }

    /// <summary>
    /// Gets or sets the serialzied string version of the stack trace.
    /// </summary>
    /// <value>
    /// The stack trace.
    /// </value>
    [DataMember]
    public string StackTraceString { get; set; }

    /// <summary>
    /// Gets or sets the originating secondary identifier
    /// </summary>
    /// <value>
    /// Guid
    /// </value>
    [DataMember]
    public Guid JourneyTraceId { get; set; }

    /// <summary>
    /// Gets or sets the original stack trace
    /// </summary>
    /// <value>
    /// The stack trace.
    /// </value>
    [NotDataMember]
    public System.Diagnostics.StackTrace StackTrace { set { StackTraceString = value.ToString(); } }
}

/// <summary>
/// A <see cref="ErrorLog"/> Validator; an error log is kept as it was reported, so it sets no rules.
/// </summary>
public class ErrorLogValidator : AbstractValidator<ErrorLog>
{
}
