/*
 * Defines a named, described field with a data type, per-language labels and its possible values
 * held as serialized text. A validator requires a name and a description within length limits.
 */
namespace Evvovel.Core.Data.Shared;

[DataContract]
[ValidatorAttribute(typeof(PredefinedFieldRecordValidator))]
[EvvovelEFDataType]
public class PredefinedFieldRecord : TablePrerequisite, INamed, IDescribed
{
	[DataMember]
	public string Name { get; set; } = "";

	[DataMember]
	public string Description { get; set; } = "";

	[DataMember]
	public VariableFieldDataTypes Type { get; set; }

	/// <summary>
	/// The attribute links this list to the private _storedLocalizationData property by name.
	/// </summary>
	[DataMember]
	[EFBackingMember(nameof(_storedLocalizationData))]
	public List<PredefinedFieldLocalization> LocalizationData { get; set; } = new();

	/// <summary>
	/// Defaults to the four-character text "null", not to an empty or null string.
	/// </summary>
	[DataMember]
	public string SerializedPossibleValues { get; set; } = "null";

	string _storedLocalizationData { get; set; }
}

public class PredefinedFieldRecordValidator : AbstractValidator<PredefinedFieldRecord>
{
	public PredefinedFieldRecordValidator()
	{
		// Name must be 1 to 50 characters and Description 1 to 500, so the empty-string defaults
		// fail until they are set.
		RuleFor(x => x.Name).NotEmpty();
		RuleFor(x => x.Description).NotEmpty();
		RuleFor(x => x.Name).MaximumLength(50);
		RuleFor(x => x.Description).MaximumLength(500);
	}
}

[DataContract]
[EvvovelEFDataType]
public class PredefinedFieldLocalization
{
	/// <summary>
	/// A new entry starts with Language set to Unknown and an empty Label.
	/// </summary>
	[DataMember]
	public LocalizationLanguageCode Language { get; set; } = LocalizationLanguageCode.Unknown;

	[DataMember]
	public string Label { get; set; } = "";
}
