/*
 * Defines a tag that attaches a text value to an item id. The tag is typed by an id marked as
 * referencing a tag type, and its validator requires only that type id.
 */
using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[Validator(typeof(EvvovelTagValidator))]
[EvvovelEFDataType]
[DataContract]
public class EvvovelTag : TablePrerequisite
{
    [DataMember]
    [EvvovelIdReference(typeof(EvvovelTagType), false)]
    public Guid TypeId { get; set; }
    [DataMember]
    public Guid ItemId { get; set; }
    [DataMember]
    public string Tag { get; set; }

    public EvvovelTag()
    {
        // Every new tag gets a fresh id, so code that needs a known id must overwrite it after
        // construction.
        Id = Guid.NewGuid();
    }
}
public class EvvovelTagValidator : AbstractValidator<EvvovelTag>
{
    public EvvovelTagValidator()
    {
        RuleFor(x => x.TypeId).NotEmpty().WithMessage("Please specify what the tag type is");
    }
}
